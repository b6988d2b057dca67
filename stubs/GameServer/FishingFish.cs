// Stand-in game backend: one fish of a fishing table, as the server keeps it.
using System;

namespace GameServer
{
    /// <summary>A fish on its path: its kind, the path, how slowly it swims, when it came and how long its path takes it.</summary>
    public class FishingFish
    {
        public int Id;
        public int Type;
        public int PathId;
        public float Speed;
        public DateTime Born;
        /// <summary>Seconds from its coming to the end of its path.</summary>
        public double Life;

        public bool Gone(DateTime now) { return (now - Born).TotalSeconds >= Life; }
    }
}
