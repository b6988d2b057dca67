/*
 * Ranking entry whose properties are bound through Newtonsoft.Json attributes to the short JSON
 * keys "a", "p", "n" and "ai".
 */
namespace Tortanix.Scripts.Models.Common
{
    public class RankModel
    {
        [Newtonsoft.Json.JsonProperty("a")]
        public long AccountID { get; set; }

        [Newtonsoft.Json.JsonProperty("p")]
        public long ZonAmount { get; set; }

        [Newtonsoft.Json.JsonProperty("n")]
        public string NickName { get; set; }

        [Newtonsoft.Json.JsonProperty("ai")]
        public int AvatarID { get; set; }
    }
}
