/*
 * Defines three response wrappers that Newtonsoft.Json maps to short keys: c for Code, m for
 * Messenger, d for a typed payload, and p for a second payload named ErrorResponse.
 */
using Newtonsoft.Json;

namespace Tortanix.Scripts.Models
{
    public class ResponseModel
    {
        [JsonProperty("c")]
        public long Code { get; set; }

        [JsonProperty("m")]
        public string Messenger { get; set; }
    }

    public class ResponseModel<T>
    {
        [JsonProperty("c")]
        public long Code { get; set; }

        [JsonProperty("m")]
        public string Messenger { get; set; }

        [JsonProperty("d")]
        public T DataResponse { get; set; }
    }

    /// <summary>
    /// Unlike the other two wrappers, null m, d and p values are omitted when writing JSON and
    /// skipped when reading it, while c is always written.
    /// </summary>
    public class ResponseModel<T1,T2>
    {
        [JsonProperty("c")]
        public long Code { get; set; }

        [JsonProperty("m", NullValueHandling = NullValueHandling.Ignore)]
        public string Messenger { get; set; }

        [JsonProperty("d", NullValueHandling = NullValueHandling.Ignore)]
        public T1 DataResponse { get; set; }

        [JsonProperty("p", NullValueHandling = NullValueHandling.Ignore)]
        public T2 ErrorResponse { get; set; }
    }
}
