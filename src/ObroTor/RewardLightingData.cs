/*
 * Data holder for a lightning reward: an id, arrays of dead fish ids and reward values, the total
 * prize, and the player's id and money. The constructor stores the two arrays by reference, so
 * later changes to the caller's arrays show through.
 */
namespace ObroTor
{
    public class RewardLightingData
    {
        public int id;
        
        public int[] fishDeathIdList;
        public int[] rewardFishDeathList;
        public int totalPrizeMoney;
        public long playerId;
        public long playerMoney;

        public RewardLightingData(int id, int[] fishDeathIdList, int[] rewardFishDeathList, int totalPrizeMoney, long playerId, long playerMoney)
        {
            this.id = id;
            this.fishDeathIdList = fishDeathIdList;
            this.rewardFishDeathList = rewardFishDeathList;
            this.totalPrizeMoney = totalPrizeMoney;
            this.playerId = playerId;
            this.playerMoney = playerMoney;
        }
    }
}
