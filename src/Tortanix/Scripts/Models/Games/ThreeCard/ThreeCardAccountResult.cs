/*
 * Reports one account's settled bet: the account id, nickname, bet type, location and amount, plus
 * the payouts as Zon, Zeni, prize and jackpot prize.
 */
using Newtonsoft.Json;

namespace Tortanix.Scripts.Models.Games.ThreeCard
{
    public class ThreeCardAccountResult
    {
        [JsonProperty("a")] public int AccountId { get; set; }

        [JsonProperty("n")] public string Nickname { get; set; }

        [JsonProperty("t")] public int BetType { get; set; }

        [JsonProperty("l")] public int LocationId { get; set; }

        [JsonProperty("b")] public long BetValue { get; set; }

        [JsonProperty("zo")] public long ZonAmount { get; set; }
        
        [JsonProperty("ze")] public long ZeniAmount { get; set; }

        [JsonProperty("p")] public long PrizeValue { get; set; }

        /// <summary>
        /// JackpotPrizeValue is kept apart from PrizeValue and is read from key "j".
        /// </summary>
        [JsonProperty("j")] public long JackpotPrizeValue { get; set; }
    }
}
