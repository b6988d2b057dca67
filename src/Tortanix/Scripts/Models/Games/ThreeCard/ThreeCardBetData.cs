/*
 * Gives one player's betting state: the account id, nickname, VIP position, a flag for whether
 * they have bet, and a list of per-bet details.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Tortanix.Scripts.Models.Games.ThreeCard
{
    public class ThreeCardBetData
    {
        [JsonProperty("a")]
        public int AccountId { get; set; }

        [JsonProperty("n")]
        public string Nickname { get; set; }

        [JsonProperty("v")]
        public int VipPosition { get; set; }

        [JsonProperty("b")]
        public bool Betted { get; set; }

        /// <summary>
        /// BetInfo holds ThreeCardBetDataInfo entries. It stays null when the JSON has no "bi" key.
        /// </summary>
        [JsonProperty("bi")]
        public List<ThreeCardBetDataInfo> BetInfo { get; set; }
    }
}
