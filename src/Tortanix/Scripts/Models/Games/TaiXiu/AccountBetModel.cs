/*
 * Describes one account's bet in a game session, mapped by Newtonsoft.Json under one-letter keys
 * rather than property names.
 */
using System;
using Newtonsoft.Json;


namespace Tortanix.Scripts.Models.Games.TaiXiu
{
    public class AccountBetModel
    {
        /// <summary>
        /// Renaming a property leaves JSON untouched, but changing a key string stops data written
        /// with the old key from binding.
        /// </summary>
        [JsonProperty("t")]
        public int BetType { get; set; }
        [JsonProperty("l")]
        public int LocationID { get; set; }
        [JsonProperty("b")]
        public long BetValue { get; set; }
        [JsonProperty("a")]
        public int AccountID { get; set; }
        [JsonProperty("i")]
        public long GameSessionID { get; set; }
        [JsonProperty("c")]
        public DateTime CreatedTime { get; set; }
    }
}
