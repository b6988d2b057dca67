/*
 * Holds one location's bet amounts in Zon and Zeni with short JSON keys, and adds two read-only
 * totals that are summed from the stored parts.
 */
namespace Tortanix.Scripts.Models.Games.ThreeCard
{
    using Newtonsoft.Json;

    public class ThreeCardBetDataInfo
    {
        [JsonProperty("l")]
        public int LocationId { get; set; }

        [JsonProperty("tn")]
        public long TotalNewBet
        {
            // This is recomputed on every read, so Newtonsoft ignores any value under "tn" in
            // incoming JSON.
            get { return this.NewZonBet + this.NewZeniBet; }
        }

        [JsonProperty("tb")]
        public long TotalBetValue
        {
            get { return this.TotalZonValue + this.TotalZeniValue; }
        }

        [JsonProperty("zo")]
        public long TotalZonValue { get; set; }

        [JsonProperty("ze")]
        public long TotalZeniValue { get; set; }

        [JsonProperty("nzo")]
        public long NewZonBet { get; set; }

        [JsonProperty("nze")]
        public long NewZeniBet { get; set; }
    }
}
