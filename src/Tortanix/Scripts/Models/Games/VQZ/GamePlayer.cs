/*
 * Gathers one player's session state: bet and line settings, auto-spin and turbo flags, both
 * balances and connection details. It also holds references to the slot, spin, X2, bonus and
 * account objects that the other models describe.
 */
namespace Tortanix.Scripts.Models.Games.VQZ
{
    public class GamePlayer
    {
        public int MoneyType { get; set; }
        public bool AutoSpin { get; set; }
        public int TotalAutoSpin { get; set; }
        public int TotalLine { get; set; }
        public long BetValue { get; set; }
        public int RoomID { get; set; }
        public int AutoRoomId { get; set; }
        public string LineData { get; set; }
        public long ZonBalance { get; set; }
        public long ZeniBalance { get; set; }
        public bool Turbo { get; set; }
        public SlotAccountInfo SlotInfo { get; set; }
        public SpinData SpinData { get; set; }
        public X2GameData X2Game { get; set; }
        public BonusGameData BonusGame { get; set; }
        public bool IsPlayTry { get; set; }
        public AccountModel Account { get; set; }
        public int AccountID { get; set; }
        public int Status { get; set; }
        public string RemoteIP { get; set; }
        /// <summary>
        /// Stored as a string rather than a DateTime, so it must be parsed before any time
        /// comparison.
        /// </summary>
        public string LastActiveTime { get; set; }
        public int ConnectionStatus { get; set; }
    }
}
