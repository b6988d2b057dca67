/*
 * Holds one account's slot state: two balances, the current room and bet, values from the last
 * result, and free-spin counters, with no logic.
 */
using Tortanix.Scripts.Services;

namespace Tortanix.Scripts.Models.Games.Farm
{
    public class SlotAccountInfo
    {
        public int AccountID { get; set;}
        public long ZonBalance { get; set; }
        public long ZeniBalance { get; set; }
        /// <summary>
        /// A plain int here, whereas JackpotData types its MoneyType as the EMoneyType enum.
        /// </summary>
        public int MoneyType { get; set; }
        public int GameStatus { get; set; }
        public int RoomID { get; set; }
        public long BetValue { get; set; }
        public int LastLines { get; set; }
        public long LastPrizeValues { get; set; }
        public long X2StartValue { get; set; }
        public int FreeSpins { get; set; }
        public int TotalFreeSpins { get; set; }
        public long FreeSpinPrizeValue { get; set; }
        
        /// <summary>
        /// The free-spin flags start false and the counters zero until set; LastLinesData starts
        /// null.
        /// </summary>
        public bool IsFreeSpin { get; set; }
        public bool IsLastFreeSpin { get; set; }
        public int CountFreeSpinWin { get; set; }
        public int TicketBalance { get; set; }
        public bool CanPlayX2Game { get; set; }
        public string LastLinesData { get; set; }
        public long StartBetValue { get; set; }

    }
}
