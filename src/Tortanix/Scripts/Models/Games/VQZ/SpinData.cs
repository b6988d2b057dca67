/*
 * Result of one spin: ids, bonus and free-spin flags, jackpot details, balances, bet and prize
 * totals, and slot, prize and position data as strings. The class is plain data with no logic.
 */
using UnityEngine;

namespace Tortanix.Scripts.Models.Games.VQZ
{
    public class SpinData
    {
        public int AccountID { get; set; }
        public long SpinID { get; set; }
        public int StartBonus { get; set; }
        public string BonusGameData { get; set; }
        public int TotalFreeSpin { get; set; }
        public bool IsFreeSpin { get; set; }
        public bool IsJackpot { get; set; }
        public long Jackpot { get; set; }
        public int JackpotNum { get; set; }
        public long ZonBalance { get; set; }
        public long ZeniBalance { get; set; }
        /// <summary>
        /// ResponseStatus is int here but long in SlotAccountInfo, and TicketBalance is long here
        /// but int there.
        /// </summary>
        public int ResponseStatus { get; set; }
        public long TicketBalance { get; set; }
        public string SlotsData { get; set; }
        public long TotalBetValue { get; set; }
        public long TotalPrizeValue { get; set; }
        public long ZonPrizeValue { get; set; }
        public long ZeniPrizeValue { get; set; }
        public long Balance { get; set; }
        public string PrizesData { get; set; }
        public string PositionData { get; set; }
    }



}
