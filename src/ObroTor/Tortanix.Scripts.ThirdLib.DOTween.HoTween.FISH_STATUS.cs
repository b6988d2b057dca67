/*
 * Fish states, from NONE at zero through DEATH at seven.
 */
namespace ObroTor
{
	public enum FISH_STATUS
	{
		NONE,
		PRE_CREATE,
		MOVE,
		FREEZE,
		SHOCK_WARE,
		REDUDANCY,
		PLAY_ANIMTION_DIE,
		DEATH
	}
}
