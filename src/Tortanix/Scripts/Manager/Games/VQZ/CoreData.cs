using System.Collections.Generic;
using System.Linq;
using Tortanix.Scripts.Models.Games.VQZ;

namespace Tortanix.Scripts.Manager.Games.VQZ
{
    /// <summary>
    /// Holds the latest server state for the VQZ game and raises static events after updates.
    /// The events are static, so subscribers must remove their handlers when disabled. The lines
    /// played are kept as LineData, the line numbers joined by commas ("1,2,3"); they are the
    /// player's choice, sent with each spin, so a join keeps them.
    /// </summary>
    public class CoreData : VQZBehaviour
    {
        /// <summary>
        /// The paylines of the game, numbered 1 to MaxLines.
        /// </summary>
        public const int MaxLines = 20;

        public delegate void EventJoinGame();
        public static event EventJoinGame OnJoinGame;

        public delegate void EventResultSpin();
        public static event EventResultSpin OnResultSpin;

        public delegate void EventStopAutoServer();
        public static event EventStopAutoServer OnStopAutoServer;

        public delegate void EventResultBonus();
        public static event EventResultBonus OnResultBonus;

        public delegate void EventResultX2();
        public static event EventResultX2 OnResultX2;

        public delegate void EventMessage(string mess, int numToast, MessageInfo messageInfo);
        public static event EventMessage OnMessage;

        public GamePlayer GamePlayer { get; set; }

        public BonusGameData BonusData { get; set; }

        public X2GameData X2Data { get; set; }

        /// <summary>
        /// These defaults (bet 100, room 1, money type 1, all 20 lines) hold only until JoinGame
        /// copies the server's values.
        /// </summary>
        public long BetValue { get; set; } = 100;

        public int RoomId { get; set; } = 1;

        public int MoneyType { get; set; } = 1;

        public int LineNumber { get; set; } = MaxLines;

        public string LineData { get; set; } = ToLineData(Enumerable.Range(1, MaxLines));

        public int TotalAutoSpin { get; set; }

        public int TotalFreeSpin { get; set; }

        public int FreeTickets { get; set; }

        public long ZonBalance { get; set; }

        public long ZeniBalance { get; set; }

        public long TrialBalance { get; set; } = 50000000;

        /// <summary>
        /// The line numbers of a LineData text, in its order; a part that is not a line number
        /// (1 to MaxLines) or comes twice is left out, so null or "" gives no lines.
        /// </summary>
        public static List<int> ParseLineData(string lineData)
        {
            var lines = new List<int>();
            foreach (string part in (lineData ?? string.Empty).Split(','))
            {
                int line;
                if (int.TryParse(part.Trim(), out line) && line >= 1 && line <= MaxLines && !lines.Contains(line))
                {
                    lines.Add(line);
                }
            }
            return lines;
        }

        public static string ToLineData(IEnumerable<int> lines)
        {
            return string.Join(",", lines);
        }

        public void JoinGame(GamePlayer gamePlayer)
        {
            // Every field is copied before OnJoinGame fires, so handlers read the joined state.
            GamePlayer = gamePlayer;
            ZonBalance = gamePlayer.ZonBalance;
            ZeniBalance = gamePlayer.ZeniBalance;
            X2Data = gamePlayer.X2Game;
            BonusData = gamePlayer.BonusGame;
            MoneyType = gamePlayer.MoneyType;
            RoomId = gamePlayer.RoomID;
            BetValue = gamePlayer.BetValue;
            TotalAutoSpin = gamePlayer.TotalAutoSpin;
            if (OnJoinGame != null)
            {
                OnJoinGame();
            }
        }

        public void ResultSpin(GamePlayer gamePlayer)
        {
            GamePlayer = gamePlayer;
            ZonBalance = gamePlayer.ZonBalance;
            ZeniBalance = gamePlayer.ZeniBalance;
            BonusData = gamePlayer.BonusGame;
            X2Data = gamePlayer.X2Game;
            // The spin's line bet sets the win levels; a trial spin brings the trial's own.
            BetValue = gamePlayer.BetValue;
            // Only server-run auto spins carry the count; otherwise TotalAutoSpin keeps its value.
            if (gamePlayer.AutoSpin)
            {
                TotalAutoSpin = gamePlayer.TotalAutoSpin;
            }
            if (OnResultSpin != null)
            {
                OnResultSpin();
            }
        }

        public void StopAutoServer(GamePlayer gamePlayer)
        {
            ZonBalance = gamePlayer.ZonBalance;
            ZeniBalance = gamePlayer.ZeniBalance;
            if (OnStopAutoServer != null)
            {
                OnStopAutoServer();
            }
        }

        public void ResultBonusGame(BonusGameData bonusGameData)
        {
            BonusData = bonusGameData;
            ZonBalance = bonusGameData.ZonBalance;
            ZeniBalance = bonusGameData.ZeniBalance;
            if (OnResultBonus != null)
            {
                OnResultBonus();
            }
        }

        public void ResultX2Game(X2GameData x2GameData)
        {
            X2Data = x2GameData;
            ZonBalance = x2GameData.ZonBalance;
            ZeniBalance = x2GameData.ZeniBalance;
            if (OnResultX2 != null)
            {
                OnResultX2();
            }
        }

        /// <summary>
        /// Keeps the balances the server reports outside a spin, such as after x2 ends, and shows
        /// them.
        /// </summary>
        public void UpdateSlotAccountInfo(SlotAccountInfo slotAccountInfo)
        {
            ZonBalance = slotAccountInfo.ZonBalance;
            ZeniBalance = slotAccountInfo.ZeniBalance;
            if (Controller.IsPlayReal)
            {
                Controller.UpdateBalance();
            }
        }

        public void Message(string mess, int numToast, MessageInfo messageInfo)
        {
            if (OnMessage != null)
            {
                OnMessage(mess, numToast, messageInfo);
            }
        }

        /// <summary>
        /// Clears the prizes of the current spin, when there is one.
        /// </summary>
        public void ResetSpinData()
        {
            if (GamePlayer == null || GamePlayer.SpinData == null)
            {
                return;
            }
            GamePlayer.SpinData.PrizesData = null;
            GamePlayer.SpinData.PositionData = null;
        }
    }
}
