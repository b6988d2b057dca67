/*
 * Pairs a game session id with its per-account prize results, mapped to the short JSON keys "g"
 * and "l".
 */
namespace Tortanix.Scripts.Models.Games.ThreeCard
{
    using Newtonsoft.Json;
    using System.Collections.Generic;

    public class ThreeCardGameResultModel
    {
        [JsonProperty("g")]
        public long GameSessionId { get; set; }

        [JsonProperty("l")]
        public List<ThreeCardAccountResult> ResultPrize { get; set; }
    }
}
