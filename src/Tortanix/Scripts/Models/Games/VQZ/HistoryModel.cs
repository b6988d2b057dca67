/*
 * Shapes a paged history response: a total plus a results list of spin records, each with raw data
 * strings, a parsed Result and a Status code with message.
 */
using System.Collections.Generic;

namespace Tortanix.Scripts.Models.Games.VQZ
{
    public class HistoryModel
    {
        public int total { get; set; }
        /// <summary>
        /// Inside HistoryModel this Data resolves to the nested class below, not the
        /// namespace-level Data from FreeTicketModel, because C# lookup finds nested types first.
        /// </summary>
        public List<Data> results { get; set; }

        public class Data
        {
            public long spinID { get; set; }
            public string accountNick { get; set; }
            public int gameType { get; set; }
            public int roomID { get; set; }
            public long betValue { get; set; }

            public string createdDate { get; set; }

            /// <summary>
            /// These four fields stay as unparsed strings; result is the only typed object.
            /// </summary>
            public string slotsData { get; set; }
            public string prizesData { get; set; }
            public string bonusGameData { get; set; }
            public string positionData { get; set; }
            public Result result { get; set; }
            public Status status { get; set; }
        }

        public class Result
        {
            public string bonusGame { get; set; }
            public int freeSpins { get; set; }
            public bool isWinJackpot { get; set; }
            public List<int> payLines { get; set; }
            public List<int> slots { get; set; }
            public long winChips { get; set; }
            public long zonPrizeValue { get; set; }
            public long zeniPrizeValue { get; set; }
        }

        public class Status
        {
            public int code { get; set; }
            public string messsage { get; set; }
        }
    }
}
