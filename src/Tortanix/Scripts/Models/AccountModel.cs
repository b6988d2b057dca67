using Newtonsoft.Json;

namespace Tortanix.Scripts.Models
{
    /// <summary>
    /// The signed-in account as the server sends it: name, avatar and the three balances.
    /// </summary>
    public class AccountModel
    {
        [JsonProperty("AccountID")]
        public long AccountID { get; set; }

        [JsonProperty("Username")]
        public string Username { get; set; }

        [JsonProperty("AvatarID")]
        public int AvatarID { get; set; }

        [JsonProperty("ZonBalance")]
        public long ZonBalance { get; set; }

        [JsonProperty("ZeniBalance")]
        public long ZeniBalance { get; set; }

        [JsonProperty("TicketBalance")]
        public long TicketBalance { get; set; }
    }
}
