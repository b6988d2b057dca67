/*
 * Loads lucky wheel slot descriptions for the outer and inner circles from two decoded JSON
 * strings.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Tortanix.Scripts.Configs
{
    public class LuckyWheelConfig
    {
        public int Pos;
        public string Description;

        public static Dictionary<int, LuckyWheelConfig> GetConfigOutCircle()
        {
            string data = StringDecryptor.Decrypt(611298432);
            // JSON object keys must parse as integers; each call deserializes again and returns a
            // new dictionary.
            return JsonConvert.DeserializeObject<Dictionary<int, LuckyWheelConfig>>(data);
        }

        public static Dictionary<int, LuckyWheelConfig> GetConfigInCircle()
        {
            string data = StringDecryptor.Decrypt(611298945);
            return JsonConvert.DeserializeObject<Dictionary<int, LuckyWheelConfig>>(data);
        }
    }
}
