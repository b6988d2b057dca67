/*
 * Holds one finished session for history display: the three dice, their sum and the winning
 * location, each mapped from a short JSON key.
 */
using Newtonsoft.Json;

namespace Tortanix.Scripts.Models.Games.TaiXiu
{
    public class TxHistoryModel
    {
        [JsonProperty("i")] public long GameSessionID { get; set; }

        [JsonProperty("d1")] public int Dice1 { get; set; }

        [JsonProperty("d2")] public int Dice2 { get; set; }

        [JsonProperty("d3")] public int Dice3 { get; set; }

        /// <summary>
        /// DiceSum is read from key "s" as its own value and is not computed here from the three
        /// dice.
        /// </summary>
        [JsonProperty("s")] public int DiceSum { get; set; }

        [JsonProperty("w")] public int LocationIDWin { get; set; }
    }
}
