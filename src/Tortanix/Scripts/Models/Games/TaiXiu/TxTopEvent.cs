/*
 * Describes one leaderboard entry read from JSON: the nickname, total prize, series count, rank
 * position and related session id.
 */
using Newtonsoft.Json;

namespace Tortanix.Scripts.Models.Games.TaiXiu
{
    public class TxTopEvent
    {
        [JsonProperty("n")]
        public string Nickname { get; set; }

        [JsonProperty("b")]
        public long TotalPrizeValue { get; set; }

        [JsonProperty("c")]
        public int SeriesCount { get; set; }

        /// <summary>
        /// Position is read from key "r", while the session id uses "i".
        /// </summary>
        [JsonProperty("r")] 
        public int Position { get; set; }

        [JsonProperty("i")] public long GameSessionID { get; set; }
    }
}
