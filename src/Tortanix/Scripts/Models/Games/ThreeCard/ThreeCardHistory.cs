/*
 * Records one account's play in one game session: its bets and drawn results as lists, stake and
 * prize totals per currency, and a jackpot prize, each under a short JSON key.
 */
namespace Tortanix.Scripts.Models.Games.ThreeCard
{
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;

    public class ThreeCardHistory
    {
        [JsonProperty("i")]
        public long GameSessionID { get; set; }

        [JsonProperty("a")]
        public long AccountID { get; set; }

        [JsonProperty("bd")]
        public List<ThreeCardAccountResult> BetData { get; set; }

        [JsonProperty("rd")]
        public List<ThreeCardResult> ResultData { get; set; }

        [JsonProperty("zo")]
        public long TotalZonValue { get; set; }

        /// <summary>
        /// Prize totals are stored as received and are not derived from BetData, unlike the summed
        /// getters in the bet and location models.
        /// </summary>
        [JsonProperty("pzo")]
        public long TotalPrizeZonValue { get; set; }

        [JsonProperty("ze")]
        public long TotalZeniValue { get; set; }

        [JsonProperty("pze")]
        public long TotalPrizeZeniValue { get; set; }

        [JsonProperty("pj")]
        public long TotalPrizeJackpotValue { get; set; }

        [JsonProperty("c")]
        public DateTime CreatedTime { get; set; }
    }
}
