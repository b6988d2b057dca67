/*
 * Carries the outcome of a spin as plain settable properties with no logic. Nothing here validates
 * or links the values, so whoever fills an instance must keep them consistent.
 */
using System.Collections.Generic;

// ReSharper disable once CheckNamespace
namespace Tortanix.Scripts.Models.Games.Farm
{
    public class SpinData
    {
        public BonusGameData BonusGameData { get; set; }

        public int RoomID { get; set; }
 
        public long SpinID { get; set; }

        public int TotalLine { get; set; }

        public int MoneyType { get; set; }

        /// <summary>
        /// The slot, prize, position and bonus details stay as raw strings. Their format is not
        /// defined here, so callers must parse them.
        /// </summary>
        public string SlotsData { get; set; }

        public string PrizesData { get; set; }

        public string PositionData { get; set; }

        public string BonusData { get; set; }

        /// <summary>
        /// This typed list sits alongside the raw strings and is null until set, so check it before
        /// iterating.
        /// </summary>
        public List<PrizeLine> PrizeLines { get; set; }

        public long TotalBetValue { get; set; }

        public long PayLinePrizeValue { get; set; }

        public long ZonPrizeValue { get; set; }

        public long ZeniPrizeValue { get; set; }

        public long TicketBalance { get; set; }

        public long Jackpot { get; set; }

        public int JackpotCount { get; set; }

        public long X2StartValue { get; set; }

        public int FreeSpins { get; set; }

        public long FreeSpinPrizeValue { get; set; }

        public bool IsJackpot { get; set; }

        public long ZonBalance { get; set; }

        public long ZeniBalance { get; set; }

        public int ResponseStatus { get; set; }
    }
}
