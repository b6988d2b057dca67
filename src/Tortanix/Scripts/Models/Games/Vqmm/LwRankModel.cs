using System;

namespace Tortanix.Scripts.Models.Games.Vqmm
{
    /// <summary>
    /// One top-winner row: the spin, its time, its inner-wheel position and who spun it.
    /// </summary>
    public class LwRankModel
    {
        public long SpinId { get; set; }
        public int PositionIn { get; set; }
        public string Nickname { get; set; }
        public DateTime CreatedTime { get; set; }
    }
}
