/*
 * Defines a jackpot packet that Newtonsoft.Json fills from short keys. It holds an event code C
 * and a list of per-game, per-room jackpot entries, and the entries can be sorted from the largest
 * jackpot down.
 */
using Tortanix.Scripts.Enums;

namespace Assets.Scripts.Models.Common
{
    using System;
    using System.Collections.Generic;
    using Newtonsoft.Json;

    public class JackpotModelData
    {
        #region PROPERTIES

        /// <summary>
        ///     Event Code
        /// </summary>
        public int C { get; set; }

        /// <summary>
        /// Jackpot list.
        /// </summary>
        [JsonProperty("d")]
        public List<JackpotModel> Data { get; set; }

        #endregion
    }

    public class JackpotModel : IComparable<JackpotModel>
    {
        #region PROPERTIES
        
        /// <summary>
        ///     Game Id.
        /// </summary>
        [JsonProperty("g")]
        public EGame GameId { get; set; }

        /// <summary>
        ///     Game name.
        /// </summary>
        [JsonProperty("n")]
        public string GameName { get; set; }

        /// <summary>
        ///     Room Id.
        /// </summary>
        [JsonProperty("r")]
        public int RoomId { get; set; }

        /// <summary>
        ///     Jackpot.
        /// </summary>
        [JsonProperty("j")]
        public long Jackpot { get; set; }

        public int CompareTo(JackpotModel other)
        {
            // Negating the comparison reverses the natural long order, so sorting puts the biggest
            // Jackpot first: for 500 against 200, 500.CompareTo(200) is 1, negated to -1, so the
            // 500 entry sorts ahead.
            return -Jackpot.CompareTo(other.Jackpot);
        }

        #endregion
    }
}
