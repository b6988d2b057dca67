/*
 * Pairs a jackpot fund amount with the room id it belongs to, read from keys "j" and "r".
 */
using Newtonsoft.Json;

namespace Tortanix.Scripts.Models.Games.ThreeCard
{
    public class JackpotData
    {
        [JsonProperty("j")]
        public long JackpotFund { get; set; }

        [JsonProperty("r")]
        public int RoomId { get; set; }
    }
}
