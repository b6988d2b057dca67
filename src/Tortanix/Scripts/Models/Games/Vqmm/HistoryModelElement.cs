/*
 * One history row: spin id, in and out positions, total prize and a DateTime creation time.
 */
using System;

namespace Tortanix.Scripts.Models.Games.Vqmm
{
    public class HistoryModelElement
    {
        public long SpinId { get; set; }
        public int PositionIn { get; set; }
        public int PositionOut { get; set; }
        public long TotalPrizeValue { get; set; }
        public DateTime CreatedTime { get; set; }
    }
}
