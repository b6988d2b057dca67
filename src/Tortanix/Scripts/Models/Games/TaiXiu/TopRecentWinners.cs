/*
 * Describes one recent winner read from JSON: the account id, nickname and prize value.
 */
using Newtonsoft.Json;

namespace Tortanix.Scripts.Models.Games.TaiXiu
{
    public class TopRecentWinners
    {
        [JsonProperty("a")]
        public int AccountID { get; set; }

        [JsonProperty("n")]
        public string Nickname { get; set; }

        [JsonProperty("p")]
        public long PrizeValue { get; set; }
        
        /// <summary>
        /// JsonIgnore keeps WinCount out of JSON in both directions, so only code ever sets it.
        /// </summary>
        [JsonIgnore]
        public int WinCount { get; set; }
    }
}
