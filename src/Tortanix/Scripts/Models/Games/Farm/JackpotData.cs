/*
 * Records a jackpot amount for one room and money type, typed with EMoneyType.
 */
namespace Tortanix.Scripts.Models.Games.Farm
{
    public class JackpotData
    {
        public EMoneyType MoneyType { get; set; }
        public int RoomID { get; set; }
        public long Jackpot { get; set; }
    }
}
