/*
 * Wraps a message in an envelope with a numeric code plus an optional text, an optional parameter
 * sequence and an optional payload of any type.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Tortanix.Scripts.Models.Games.ThreeCard
{
    public class ClientMessage
    {
        [JsonProperty("c")]
        public int Code { get; set; }

        /// <summary>
        /// NullValueHandling.Ignore leaves MessageText, Pars and Data out of the serialized output
        /// when they are null. The "c" key is therefore always written.
        /// </summary>
        [JsonProperty("m", NullValueHandling = NullValueHandling.Ignore)]
        public string MessageText { get; set; }

        [JsonProperty("p", NullValueHandling = NullValueHandling.Ignore)]
        public IEnumerable<object> Pars { get; set; }

        [JsonProperty("d", NullValueHandling = NullValueHandling.Ignore)]
        public object Data { get; set; }
    }
}
