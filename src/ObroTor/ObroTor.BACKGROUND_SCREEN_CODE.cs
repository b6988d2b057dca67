/*
 * Screen the app is in, from NONE at 0 to INGAME.
 */
namespace ObroTor
{
	public enum BACKGROUND_SCREEN_CODE
	{
		NONE,
		LOGIN,
		LOBBY,
		INGAME
	}
}
