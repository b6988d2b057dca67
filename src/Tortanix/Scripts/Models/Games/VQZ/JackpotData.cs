/*
 * Holds a jackpot amount for one room and money type.
 */
namespace Tortanix.Scripts.Models.Games.VQZ
{
    public class JackpotData
    {
        public EMoneyType MoneyType { get; set; }
        public int RoomID { get; set; }
        public long Jackpot { get; set; }
    }


}
