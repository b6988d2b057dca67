/*
 * Names the guide's top-level sections; None is the zero default.
 */
namespace Assets.Scripts.Enums.Guide
{
	public enum EGuideComponent
	{
		None,
		Common,
		Question,
		Game
	}
}
