/*
 * Summarizes betting at one location: an account count, a table of changed amounts, and stakes
 * split into Zon and Zeni, whose sum TotalBetValue returns on each read.
 */
namespace Tortanix.Scripts.Models.Games.ThreeCard
{
    using Newtonsoft.Json;
    using System.Collections.Generic;

    public class ThreeCardLocationInfo
    {
        [JsonProperty("l")]
        public int LocationId { get; set; }

        [JsonProperty("ta")]
        public long TotalAccounts { get; set; }

        [JsonProperty("tb")]
        public long TotalBetValue
        {
            get { return this.TotalZonValue + this.TotalZeniValue; }
        }

        /// <summary>
        /// JSON object keys become int keys, so every key under "tc" must parse as an integer.
        /// </summary>
        [JsonProperty("tc")]
        public Dictionary<int, long> TotalChanged { get; set; }

        [JsonProperty("zo")]
        public long TotalZonValue { get; set; }

        [JsonProperty("ze")]
        public long TotalZeniValue { get; set; }
    }
}
