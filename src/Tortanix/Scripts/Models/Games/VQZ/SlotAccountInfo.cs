/*
 * Snapshot of a slot account: identity, free-spin counters, last prize and lines, start bet,
 * jackpot, balances, and a response status with its message. It has no behaviour, and every member
 * is an auto-property that keeps its default until it is set.
 */
using UnityEngine;

namespace Tortanix.Scripts.Models.Games.VQZ
{
    public class SlotAccountInfo
    {
        public int AccountID { get; set; }
        public string UserName { get; set; }
        public string Nickname { get; set; }
        public int FreeSpins { get; set; }
        public long LastPrizeValue { get; set; }
        public string LastLinesData { get; set; }
        public long StartBetValue { get; set; }
        public long Jackpot { get; set; }
        /// <summary>
        /// ResponseStatus is long here, while SpinData uses int.
        /// </summary>
        public long ResponseStatus { get; set; }
        public string Message { get; set; }
        public int TotalFreeSpins { get; set; }
        public long ZonBalance { get; set; }
        public long ZeniBalance { get; set; }
        public int TicketBalance { get; set; }
        public bool IsFreeSpin { get; set; }
        public bool IsLastFreeSpin { get; set; }
        public int CountFreeSpinWin { get; set; }
        public long TotalFreeSpinPrizeValue { get; set; }
    }



}
