/*
 * Records one account's bet in a session: the bet type, the location and the amount, each under a
 * single-letter JSON key.
 */
using Newtonsoft.Json;

namespace Tortanix.Scripts.Models.Games.ThreeCard
{
    public class ThreeCardAccountBet
    {
        [JsonProperty("i")] public long GameSessionId { get; set; }

        [JsonProperty("a")] public int AccountId { get; set; }

        [JsonProperty("t")] public int BetType { get; set; }

        [JsonProperty("l")] public int LocationId { get; set; }

        /// <summary>
        /// BetValue is a long, like the other money amounts in these models.
        /// </summary>
        [JsonProperty("b")] public long BetValue { get; set; }
    }
}
