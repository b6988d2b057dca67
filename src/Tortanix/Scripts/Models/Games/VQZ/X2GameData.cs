namespace Tortanix.Scripts.Models.Games.VQZ
{
    /// <summary>
    /// State of one double-or-nothing turn. The existing comments name each bet value for its step.
    /// </summary>
    public class X2GameData
    {
        public long X2TurnID { get; set; }
        public int CurrentStep { get; set; }           // Mức X2
        public long BetValue { get; set; }             // giá trị cược tiếp theo
        public long StartBetValue { get; set; }        // Giá trị cược ban đầu
        public long CurrentBetValue { get; set; }      // giá trị cược vòng trước đó
        public long PrizeValue { get; set; }           // giá trị thắng mức hiện tại
        public bool IsStop { get; set; }
        public long ZonBalance { get; set; }
        public long ZeniBalance { get; set; }
        public int ResponseStatus { get; set; }

    }
}
