using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Tortanix.Scripts.Enums;

namespace Assets.Scripts.Models.Common
{
    /// <summary>
    /// C has no JsonProperty, so Json.NET binds it by name and matches "c" case-insensitively. Data
    /// stays null when "d" is absent, so callers must check it before iterating.
    /// </summary>
    public class JackpotHistory
    {
        #region PROPERTIES
        /// <summary>
        ///     Event Code
        /// </summary>
        public int C { get; set; }

        /// <summary>
        ///     Data
        /// </summary>
        [JsonProperty("d")]
        public List<JackpotHistoryData> Data { get; set; }
        #endregion
    }

    /// <summary>
    /// One jackpot win record. Fields missing from the JSON keep their defaults: 0 for numbers,
    /// null for strings and DateTime.MinValue for CreatedTime. Amounts are long, so values past the
    /// int range, such as 3,000,000,000, still fit.
    /// </summary>
    public class JackpotHistoryData
    {
        #region PROPERTIES
        /// <summary>
        ///     Latest jackpot.
        /// </summary>
        [JsonProperty("l")]
        public long L { get; set; }

        /// <summary>
        ///     Game Id.
        /// </summary>
        [JsonProperty("g")]
        public EGame GameId { get; set; }

        /// <summary>
        ///     Session.
        /// </summary>
        [JsonProperty("s")]
        public long SessionId { get; set; }

        /// <summary>
        ///     Account Id.
        /// </summary>
        [JsonProperty("a")]
        public long AccountId { get; set; }

        /// <summary>
        ///     Nickname.
        /// </summary>
        [JsonProperty("n")]
        public string Nickname { get; set; }

        /// <summary>
        ///     Room Id.
        /// </summary>
        [JsonProperty("r")]
        public int RoomId { get; set; }

        /// <summary>
        ///     Bet Value.
        /// </summary>
        [JsonProperty("bv")]
        public long BetValue { get; set; }

        /// <summary>
        ///     Prize Value.
        /// </summary>
        [JsonProperty("pv")]
        public long PrizeValue { get; set; }

        /// <summary>
        ///     Line data.
        /// </summary>
        [JsonProperty("ld")]
        public string LineData { get; set; }

        /// <summary>
        ///     Slot data.
        /// </summary>
        [JsonProperty("sd")]
        public string SlotData { get; set; }

        /// <summary>
        ///     Prize data.
        /// </summary>
        [JsonProperty("pd")]
        public string PrizeData { get; set; }

        /// <summary>
        ///     Time changed.
        /// </summary>
        [JsonProperty("ct")]
        public DateTime CreatedTime { get; set; }
        #endregion
    }
}
