/*
 * Fish movement kinds, NONE at zero, then MOVE_SPECIAL and MOVE_UPDATE.
 */
namespace ObroTor
{
	public enum FISH_MOVE_TYPE
	{
		NONE,
		MOVE_SPECIAL,
		MOVE_UPDATE
	}
}
