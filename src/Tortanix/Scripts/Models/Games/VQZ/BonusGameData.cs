/*
 * Plain state holder for one bonus game round: identifiers, step progress, prize fields and the
 * two balances, all as settable properties with no logic.
 */
using System.Collections.Generic;

namespace Tortanix.Scripts.Models.Games.VQZ
{
    public class BonusGameData
    {
        public long BonusID { get; set; }
        public bool IsZon { get; set; }
        public int AccountID { get; set; }
        public long BetValue { get; set; }
        public int CurrentStep { get; set; }
        public int TotalStep { get; set; }
        public int StartBonus { get; set; }
        public int PrizeID { get; set; }
        public int Multiplier { get; set; }
        public int PrizeValue { get; set; }
        public int ResponseStatus { get; set; }
        /// <summary>
        /// Not initialized here, so it stays null until a caller or deserializer assigns a list.
        /// </summary>
        public List<int> SelectedItemIDs { get; set; }
        public long ZonBalance { get; set; }
        public long ZeniBalance { get; set; }
    }
}
