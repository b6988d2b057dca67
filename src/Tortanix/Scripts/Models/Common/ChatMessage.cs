/*
 * Chat message whose properties Newtonsoft.Json binds to one-letter keys, so payloads use "i",
 * "a", "n", "c" and "v" rather than the property names.
 */
using Newtonsoft.Json;
namespace Tortanix.Scripts.Models.Common
{
    public class ChatMessage
    {
        [JsonProperty("i")]
        public string ChanelId { get; set; }

        [JsonProperty("a")]
        public long AccountId { get; set; }

        [JsonProperty("n")]
        public string NickName { get; set; }

        [JsonProperty("c")]
        public string Content { get; set; }

        [JsonProperty("v")]
        public int Level { get; set; }
    }
}
