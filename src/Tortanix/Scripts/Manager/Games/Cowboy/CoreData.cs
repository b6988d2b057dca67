using Tortanix.Scripts.Models.Games.Cowboy;

namespace Tortanix.Scripts.Manager.Games.Cowboy
{
    /// <summary>
    /// Holds the latest server state for the Cowboy game and raises static events after updates.
    /// The events are static, so subscribers must remove their handlers when disabled.
    /// </summary>
    public class CoreData : CowboyBehaviour
    {
        public delegate void EventJoinGame();
        public static event EventJoinGame OnJoinGame;

        public delegate void EventResultSpin();
        public static event EventResultSpin OnResultSpin;

        public delegate void EventStopAutoServer();
        public static event EventStopAutoServer OnStopAutoServer;

        public delegate void EventResultBonus(bool isAll);
        public static event EventResultBonus OnResultBonus;

        public delegate void EventUpdateJackpot(JackpotData jackpot);
        public static event EventUpdateJackpot OnUpdateJackpot;

        public delegate void EventResultX2();
        public static event EventResultX2 OnResultX2;

        public delegate void EventMessage(string mess, int numToast, MessageInfo messageInfo);
        public static event EventMessage OnMessage;

        public GamePlayer GamePlayer { get; set; }

        public BonusGameData BonusData { get; set; }

        public X2GameData X2Data { get; set; }

        /// <summary>
        /// The accumulate meter of the joined room; never null, so its Items can be read before any
        /// reply.
        /// </summary>
        public AccumulateGame AccumulateData { get; set; } = new AccumulateGame();

        /// <summary>
        /// These defaults (bet 100, room 1, money type 1, 25 lines) hold only until JoinGame copies
        /// the server's values.
        /// </summary>
        public long BetValue { get; set; } = 100;

        public int RoomId { get; set; } = 1;

        public int MoneyType { get; set; } = 1;

        public int LineNumber { get; set; } = 25;

        public int TotalAutoSpin { get; set; }

        public int TotalFreeSpin { get; set; }

        public int FreeTickets { get; set; }

        public long ZonBalance { get; set; }

        public long ZeniBalance { get; set; }

        public long TrialBalance { get; set; } = 50000000;

        public void JoinGame(GamePlayer gamePlayer)
        {
            // Every field is copied before OnJoinGame fires, so handlers read the joined state.
            // The lines last played are taken on the first join only; a later join (a bet
            // change) keeps the player's choice.
            if (GamePlayer == null)
            {
                LineNumber = gamePlayer.SlotInfo.LastLines;
            }
            GamePlayer = gamePlayer;
            ZonBalance = gamePlayer.ZonBalance;
            ZeniBalance = gamePlayer.ZeniBalance;
            X2Data = gamePlayer.X2Game;
            BonusData = gamePlayer.BonusGame;
            MoneyType = gamePlayer.MoneyType;
            RoomId = gamePlayer.RoomID;
            BetValue = gamePlayer.BetValue;
            if (gamePlayer.AccumulateGame != null)
            {
                AccumulateData = gamePlayer.AccumulateGame;
            }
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
            // The room stays the joined one: a trial spin's is the trial line's. The bet is the
            // spin's, for its win levels.
            BetValue = gamePlayer.BetValue;
            BonusData = gamePlayer.BonusGame;
            X2Data = gamePlayer.X2Game;
            if (gamePlayer.AccumulateGame != null)
            {
                AccumulateData = gamePlayer.AccumulateGame;
            }
            // Only server-driven auto spins update the count; otherwise TotalAutoSpin keeps its
            // previous value.
            if (gamePlayer.IsAutoSpinServer)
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
            SetBonus(bonusGameData, false);
        }

        public void ResultBonusGameAll(BonusGameData bonusGameData)
        {
            SetBonus(bonusGameData, true);
        }

        private void SetBonus(BonusGameData bonusGameData, bool isAll)
        {
            BonusData = bonusGameData;
            ZonBalance = bonusGameData.ZonBalance;
            ZeniBalance = bonusGameData.ZeniBalance;
            if (OnResultBonus != null)
            {
                OnResultBonus(isAll);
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

        public void UpdateJackpot(JackpotData jackpotData)
        {
            if (OnUpdateJackpot != null)
            {
                OnUpdateJackpot(jackpotData);
            }
        }

        /// <summary>
        /// Keeps the balances the server reports outside a spin, such as after a double-up ends,
        /// and shows them.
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
        /// Clears the prize lines of the current spin. Returns quietly when the player, its spin
        /// data or its prize lines are already missing.
        /// </summary>
        public void ResetSpinData()
        {
            if (GamePlayer == null || GamePlayer.SpinData == null)
            {
                return;
            }
            GamePlayer.SpinData.PrizeLines = null;
        }
    }
}
