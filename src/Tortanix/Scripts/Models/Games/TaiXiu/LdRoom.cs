/*
 * Holds session bet totals for one BetType, split into sides 1 and 2, each with an account count
 * and a bet sum.
 */
using Newtonsoft.Json;

namespace Tortanix.Scripts.Models.Games.TaiXiu
{
    public class LdRoom
    {
        [JsonProperty("i")]
        public long GameSessionID { get; set; }
        [JsonProperty("t")]
        public int BetType { get; set; }
        /// <summary>
        /// Keys pair by suffix, a1 with b1 and a2 with b2, so count and value of a side must change
        /// together.
        /// </summary>
        [JsonProperty("a1")]
        public int TotalAccount1 { get; set; }
        [JsonProperty("b1")]
        public long TotalBetValue1 { get; set; }
        [JsonProperty("a2")]
        public int TotalAccount2 { get; set; }
        [JsonProperty("b2")]
        public long TotalBetValue2 { get; set; }
    }
}
