/*
 * Tween properties and loop modes; each enum's first member, value 0, means none.
 */
namespace ObroTor
{
	public enum TWEEN_TYPE
	{
		none,
		localPosition,
		position,
		localScale,
		rotation,
	}

	public enum TWEEN_LOOP
	{
		NONE,
		Restart,
		Yoyo,
		YoyoInverse,
		Incremental,
	}
}
