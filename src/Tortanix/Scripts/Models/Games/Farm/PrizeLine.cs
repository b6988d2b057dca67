/*
 * Plain public fields for one prize line; the Items dictionary starts null and must be created
 * before entries are added.
 */
using System.Collections.Generic;
using Tortanix.Scripts.Models.Slot;

namespace Tortanix.Scripts.Models.Games.Farm
{
    public class PrizeLine
    {
        public int LineID;
        public int PrizeID;
        public int PrizeValue;

        public Dictionary<string, int> Items;
    }
}
