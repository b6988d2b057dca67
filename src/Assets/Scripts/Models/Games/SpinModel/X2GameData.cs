/*
 * Holds one X2 turn: its step, start bet, prize, a stop flag, and the two balances plus
 * ResponseStatus that SpinData also carries.
 */
namespace Tortanix.Scripts.Models.Games.Farm
{
    public class X2GameData
    {
        public long X2TurnID { get; set; }

        public int CurrentStep { get; set; }

        public long StartBetValue { get; set; }

        public long PrizeValue { get; set; }

        public bool IsStop { get; set; }

        public long ZonBalance { get; set; }

        public long ZeniBalance { get; set; }

        public int ResponseStatus { get; set; }
    }

}
