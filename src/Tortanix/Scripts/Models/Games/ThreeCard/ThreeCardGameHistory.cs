namespace Tortanix.Scripts.Models.Games.ThreeCard
{
    using System;
    using System.Collections.Generic;

    public class ThreeCardGameHistory : IComparable<ThreeCardGameHistory>
    {
        /// <summary>
        /// Sorting relies solely on this value; Value plays no part in ordering.
        /// </summary>
        public long Key { get; set; }

        public List<ThreeCardResult> Value { get; set; }

        /// <summary>
        /// Orders histories by Key ascending; a null argument throws because other.Key is read without
        /// a check.
        /// </summary>
        public int CompareTo(ThreeCardGameHistory other)
        {
            return this.Key.CompareTo(other.Key);
        }
    }
}
