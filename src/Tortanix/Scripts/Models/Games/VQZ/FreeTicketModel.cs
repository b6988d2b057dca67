/*
 * Maps one-letter JSON keys to named properties through JsonProperty: d holds Data entries read
 * from g, r and b, while c has no attribute and keeps its own name.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Tortanix.Scripts.Models.Games.VQZ
{
    public class FreeTicketModel
    {
        public int c { get; set; }
        [JsonProperty("d")]
        public List<Data> Data { get; set; }
    }

    public class Data
    {
        [JsonProperty("g")]
        public int GameId { get; set; }
        [JsonProperty("r")]
        public int RoomId { get; set; }
        [JsonProperty("b")]
        public int Balance { get; set; }
    }
}
