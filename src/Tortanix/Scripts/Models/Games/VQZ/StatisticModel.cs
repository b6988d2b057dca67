/*
 * A total count plus a list of per-spin Data rows, each with spin and account ids, nickname, room,
 * prize value, text data, flags and creation time.
 */
using System.Collections.Generic;

namespace Tortanix.Scripts.Models.Games.VQZ
{
    public class StatisticModel
    {
        public int total { get; set; }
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
            /// createdTime is kept as a string, unlike HistoryModelElement's DateTime.
            /// </summary>
            public string createdTime { get; set; }
        }
    }
}
