/*
 * Webview kinds numbered from 1, so the default value 0 names none.
 */
namespace Assets.Scripts.Managers.Lobby
{
	public enum WebviewType
	{
		EventWebview = 1,
		GuideWebview,
		DefaultGuide
	}
}
