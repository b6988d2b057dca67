/*
 * Groups history rows into two lists, Type1 and Type2, and gives each list two integer counters.
 * It has no JSON attributes, so code fills it directly.
 */
using System.Collections.Generic;

namespace Tortanix.Scripts.Models.Games.TaiXiu
{
    public class TxStatiticModel
    {
        /// <summary>
        /// Both lists stay null until they are assigned.
        /// </summary>
        public List<TxHistoryModel> Type1 { get; set; }

        public int Type1Location1 { get; set; }
        public int Type1Location2 { get; set; }

        public List<TxHistoryModel> Type2 { get; set; }

        public int Type2Location1 { get; set; }
        public int Type2Location2 { get; set; }
    }
}
