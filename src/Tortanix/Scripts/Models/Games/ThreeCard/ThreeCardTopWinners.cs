/*
 * One top-winner entry: the bet type, the account's id and nickname, and the prize value, each
 * mapped to a one-letter JSON key.
 */
namespace Tortanix.Scripts.Models.Games.ThreeCard
{
    using Newtonsoft.Json;

    public class ThreeCardTopWinners
    {
        [JsonProperty("t")]
        public int BetType { get; set; }

        [JsonProperty("a")]
        public int AccountId { get; set; }

        [JsonProperty("n")]
        public string Nickname { get; set; }

        [JsonProperty("p")]
        public long PrizeValue { get; set; }
    }
}
