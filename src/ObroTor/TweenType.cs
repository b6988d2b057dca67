/*
 * TWEEN_TYPE's members without none, so each value is one lower.
 */
namespace ObroTor
{
	public enum TweenType
	{
		localPosition,
		position,
		localScale,
		rotation,
	}
}
