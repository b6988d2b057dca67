/*
 * Holds a total count plus a list of per-spin records in the nested Data class, with lowercase
 * property names and no serializer attributes.
 */
using System.Collections.Generic;

namespace Tortanix.Scripts.Models.Games.Farm
{
    public class StatisticModel
    {
        public int total { get; set; }
        /// <summary>
        /// Nothing here ties total to this list's length, so iterate by results.Count.
        /// </summary>
        public List<Data> results { get; set; }

        public class Data
        {
            public long spinID { get; set; }
            public long accountID { get; set; }
            public string nickname { get; set; }
            public int roomID { get; set; }
            public long prizeValue { get; set; }
            public string prizeData { get; set; }
            public string slotsData { get; set; }
            public string lineData { get; set; }
            public bool isZon { get; set; }
            public int jackNum { get; set; }
            public bool isX2 { get; set; }
            /// <summary>
            /// This is a string, unlike the DateTime timestamps in the TaiXiu models, so the reader
            /// must parse it.
            /// </summary>
            public string createdTime { get; set; }
        }
    }
}
