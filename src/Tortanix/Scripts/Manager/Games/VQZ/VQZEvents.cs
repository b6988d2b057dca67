/*
 * Keeps each hub name in a single string constant, so the code that calls the hub and the code
 * that handles its pushes share one spelling.
 */
namespace Tortanix.Scripts.Manager.Games.VQZ
{
    /// <summary>
    /// The VQZ hub's method names, then the names of the pushes it answers with.
    /// </summary>
    public static class VQZEvents
    {
        public const string PlayNow = "PlayNow";
        public const string Spin = "Spin";
        public const string PlayBonusGame = "PlayBonusGame";
        public const string ChangeMoney = "ChangeMoney";
        public const string PlayX2Game = "PlayX2Game";
        public const string StopX2Game = "StopX2Game";
        public const string RegisterAuto = "RegisterAuto";
        public const string UnregisterAuto = "UnregisterAuto";
        public const string SpinTicket = "SpinTicket";
        public const string SetAutoSpin = "SetAutoSpin";
        public const string GetJackpot = "GetJackpot";

        /// <summary>
        /// PlayNowDone, SpinDone and PlayBonusGameDone match PlayNow, Spin and PlayBonusGame above
        /// by name.
        /// </summary>
        public const string PlayNowDone = "PlayNowDone";
        public const string SpinDone = "SpinDone";
        public const string PlayBonusGameDone = "PlayBonusGameDone";
        /// <summary>
        /// BonusGameResult, UserResult and Message have no call of the same name among the
        /// constants above.
        /// </summary>
        public const string BonusGameResult = "BonusGameResult";
        public const string X2GameResult = "X2GameResult";
        public const string UserResult = "UserResult";
        public const string Message = "Message";
    }
}
