/*
 * Message made of a numeric code, free text and a list of raw JSON tokens used as parameters.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace Tortanix.Scripts.Models.Common
{
    public class MessageObj
    {

        /// <summary>
        /// Stores all three values as given, without any checks, so a null list or null content is
        /// kept.
        /// </summary>
        public MessageObj(int code, List<JToken> prms, string content)
        {
            Code = code;
            Prms = prms;
            Content = content;
        }
        public int Code { get; set; }

        public List<JToken> Prms { get; set; }

        public string Content { get; set; }
    }
}
