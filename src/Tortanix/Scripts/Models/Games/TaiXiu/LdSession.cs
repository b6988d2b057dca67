/*
 * Holds one session's state as Json.NET reads it from single-letter keys: the session id, a status
 * code, the remaining waiting and betting counts, and the next session's id.
 */
using Newtonsoft.Json;

namespace Tortanix.Scripts.Models.Games.TaiXiu
{
    public class LdSession
    {
        [JsonProperty("i")] 
        public long GameSessionID { get; set; }

        [JsonProperty("s")] public int GameStatus { get; set; }

        [JsonProperty("w")] public int RemainWaiting { get; set; }

        [JsonProperty("b")] public int RemainBetting { get; set; }
        
        /// <summary>
        /// NextGameSessionID is a separate long under key "n", so the upcoming session can be known
        /// before the current one ends.
        /// </summary>
        [JsonProperty("n")] 
        public long NextGameSessionID { get; set; }
    }
}
