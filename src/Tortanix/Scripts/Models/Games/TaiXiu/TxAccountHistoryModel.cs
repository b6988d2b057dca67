/*
 * Represents one row of an account's play history, mapped from short JSON keys: the session, its
 * start time, location name, result text, and the bet, refund and prize totals.
 */
using System;
using Newtonsoft.Json;

namespace Tortanix.Scripts.Models.Games.TaiXiu
{
    public class TxAccountHistoryModel
    {
        [JsonProperty("i")]
        public long GameSessionID { get; set; }

        /// <summary>
        /// Json.NET fills this DateTime from the "t" value, so that value must be in a date form
        /// the serializer accepts.
        /// </summary>
        [JsonProperty("t")]
        public DateTime StartTime { get; set; }

        [JsonProperty("l")]
        public string LocationName { get; set; }

        [JsonProperty("rs")]
        public string Result { get; set; }

        [JsonProperty("b")]
        public long TotalBetValue { get; set; }

        [JsonProperty("r")]
        public long RefundValue { get; set; }

        [JsonProperty("p")]
        public long PrizeValue { get; set; }

        /// <summary>
        /// Zon and Zeni prizes are stored as separate long amounts beside PrizeValue.
        /// </summary>
        [JsonProperty("zo")]
        public long ZonPrizeValue { get; set; }
        
        [JsonProperty("ze")]
        public long ZeniPrizeValue { get; set; }
    }
}
