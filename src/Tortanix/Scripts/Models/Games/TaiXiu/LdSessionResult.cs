/*
 * Carries the outcome of one session, which is three dice values and the winning location id,
 * mapped by Json.NET from short keys.
 */
using Newtonsoft.Json;

namespace Tortanix.Scripts.Models.Games.TaiXiu
{
    public class LdSessionResult
    {
        [JsonProperty("i")] 
        public long GameSessionID { get; set; }

        [JsonProperty("d1")] public int Dice1 { get; set; }

        [JsonProperty("d2")] public int Dice2 { get; set; }

        [JsonProperty("d3")] public int Dice3 { get; set; }

        [JsonProperty("w")] public int LocationIDWin { get; set; }
    }
}
