/*
 * Describes one jackpot event for a session and location: a card name, an account count, the total
 * stake and the jackpot prize, each mapped to a one-letter JSON key.
 */
namespace Tortanix.Scripts.Models.Games.ThreeCard
{
    using Newtonsoft.Json;

    public class ThreeCardJackpotWin
    {
        [JsonProperty("i")]
        public long GameSessionId { get; set; }

        [JsonProperty("l")]
        public int LocationId { get; set; }

        [JsonProperty("c")]
        public string CardName { get; set; }

        [JsonProperty("a")]
        public long TotalAccounts { get; set; }

        [JsonProperty("b")]
        public long TotalBetValue { get; set; }

        [JsonProperty("p")]
        public long TotalPrizeJackpot { get; set; }
    }
}
