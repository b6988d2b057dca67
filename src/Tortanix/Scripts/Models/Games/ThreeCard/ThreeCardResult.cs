/*
 * Holds the card outcome at one location of a game session: two card strings, a point value, and
 * win and jackpot flags stored as ints rather than booleans.
 */
namespace Tortanix.Scripts.Models.Games.ThreeCard
{
    using Newtonsoft.Json;

    public class ThreeCardResult
    {
        [JsonProperty("i")]
        public long GameSessionId { get; set; }

        [JsonProperty("l")]
        public int LocationId { get; set; }

        [JsonProperty("c")]
        public string Cards { get; set; }

        [JsonProperty("d")]
        public string CardData { get; set; }

        [JsonProperty("p")]
        public int Point { get; set; }

        [JsonProperty("w")]
        public int IsWin { get; set; }

        [JsonProperty("j")]
        public int IsJackpot { get; set; }
    }
}
