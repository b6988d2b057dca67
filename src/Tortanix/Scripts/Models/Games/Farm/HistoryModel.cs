/*
 * Describes one page of spin history: a total plus a list of Data entries, each nesting its own
 * Result and Status; the classes only hold values.
 */
using System.Collections.Generic;

namespace Tortanix.Scripts.Models.Games.Farm
{
    public class HistoryModel
    {
        public int total { get; set; }

        /// <summary>
        /// Holds Data items, not the nested Result type; each Data reaches its Result through its
        /// own result property, and the list stays null until assigned.
        /// </summary>
        public List<Data> results { get; set; }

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

        public class Data
        {
            public long spinID { get; set; }
            public string accountNick { get; set; }
            public int gameType { get; set; }
            public int roomID { get; set; }
            public long betValue { get; set; }
            public string createdDate { get; set; }
            /// <summary>
            /// These fields are raw strings; nothing here parses them into the typed lists on
            /// Result.
            /// </summary>
            public string slotsData { get; set; }
            public string prizesData { get; set; }
            public string bonusGameData { get; set; }
            public string positionData { get; set; }
            public Result result { get; set; }
            public Status status { get; set; }
        }
    }
}
