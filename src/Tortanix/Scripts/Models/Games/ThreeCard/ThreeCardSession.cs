/*
 * Carries a game session's status code, its remaining waiting and betting counters, and the next
 * session's id, each under a one-letter JSON key.
 */
namespace Tortanix.Scripts.Models.Games.ThreeCard
{
    using Newtonsoft.Json;

    public class ThreeCardSession
    {
        [JsonProperty("i")]
        public long GameSessionId { get; set; }

        [JsonProperty("s")]
        public int GameStatus { get; set; }

        [JsonProperty("w")]
        public int RemainWaiting { get; set; }

        [JsonProperty("b")]
        public int RemainBetting { get; set; }

        [JsonProperty("n")]
        public long NextGameSessionId { get; set; }
    }
}
