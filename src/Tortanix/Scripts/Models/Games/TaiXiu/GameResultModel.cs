/*
 * Pairs a session ID with the per-bet results for that session.
 */
using System.Collections.Generic;
using Newtonsoft.Json;


namespace Tortanix.Scripts.Models.Games.TaiXiu
{
    public class GameResultModel
    {
        /// <summary>
        /// The session ID is keyed g here but i in AccountBetModel and LdRoom, so keys only hold
        /// within a class.
        /// </summary>
        [JsonProperty("g")]
        public long GameSessionID { get; set; }
        /// <summary>
        /// Here l holds the list, though l is LocationID in the bet models.
        /// </summary>
        [JsonProperty("l")]
        public List<BetDetailsModel> ResultPrize { get; set; }
    }
}
