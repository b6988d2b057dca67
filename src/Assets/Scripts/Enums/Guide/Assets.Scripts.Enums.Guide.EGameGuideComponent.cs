/*
 * Names the game guide sections; None is the zero default.
 */
namespace Assets.Scripts.Enums.Guide
{
	public enum EGameGuideComponent
	{
		None,
		Dice,
		Minipoke,
		ThreeCard
	}
}
