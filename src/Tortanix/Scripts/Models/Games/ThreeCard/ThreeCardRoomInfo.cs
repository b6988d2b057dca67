/*
 * Captures a room for one game session: an auto-confirm flag, a list of per-location bet summaries
 * and the online user count, under short JSON keys.
 */
namespace Tortanix.Scripts.Models.Games.ThreeCard
{
    using Newtonsoft.Json;
    using System.Collections.Generic;

    public class ThreeCardRoomInfo
    {
        [JsonProperty("a")]
        public bool IsAutoConfirm { get; set; }

        [JsonProperty("i")]
        public long GameSessionId { get; set; }

        [JsonProperty("l")]
        public List<ThreeCardLocationInfo> Locations { get; set; }

        [JsonProperty("o")]
        public int TotalUserOnlines { get; set; }
    }
}
