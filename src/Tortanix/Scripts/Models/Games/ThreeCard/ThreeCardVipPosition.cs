/*
 * Assigns an account, with its avatar id and nickname, to a numbered position; the account id uses
 * key "id" and the others use one letter.
 */
namespace Tortanix.Scripts.Models.Games.ThreeCard
{
    using Newtonsoft.Json;

    public class ThreeCardVipPosition
    {
        [JsonProperty("a")]
        public int AvatarId { get; set; }

        [JsonProperty("id")]
        public long AccountId { get; set; }

        [JsonProperty("n")]
        public string Nickname { get; set; }

        [JsonProperty("p")]
        public int Position { get; set; }
    }
}
