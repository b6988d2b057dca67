/*
 * Fish reward kinds; NONE is zero, followed by the mask, jackpot and normal rewards.
 */
namespace ObroTor
{
	public enum FISH_REWARD_TYPE
	{
		NONE,
		FISH_MASK_REWARD,
		FISH_JACKPOT_REWARD,
		FISH_NORMAL_REWARD
	}
}
