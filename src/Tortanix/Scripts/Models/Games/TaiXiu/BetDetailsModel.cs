/*
 * Adds nickname, refund and prize amounts to a bet record, reusing AccountBetModel's keys for
 * shared fields, such as t for BetType and c for CreatedTime.
 */
using System;
using Newtonsoft.Json;


namespace Tortanix.Scripts.Models.Games.TaiXiu
{
    public class BetDetailsModel
    {
        [JsonProperty("a")]
        public int AccountID { get; set; }
        [JsonProperty("n")]
        public string Nickname { get; set; }
        [JsonProperty("l")]
        public int LocationID { get; set; }
        [JsonProperty("t")]
        public int BetType { get; set; }
        [JsonProperty("b")]
        public long BetValue { get; set; }
        [JsonProperty("r")] public long RefundValue { get; set; }
        [JsonProperty("p")]
        public long PrizeValue { get; set; }
        /// <summary>
        /// Two-letter keys keep the Zon and Zeni prizes apart from the p key.
        /// </summary>
        [JsonProperty("zo")]
        public long ZonPrizeValue { get; set; }
        [JsonProperty("ze")]
        public long ZeniPrizeValue { get; set; }
        [JsonProperty("c")]
        public DateTime CreatedTime { get; set; }
    }
}
