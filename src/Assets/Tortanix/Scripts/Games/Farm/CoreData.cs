/*
 * Caches the state of a farm slot session received from the server and rebroadcasts each update
 * through static events. Handler methods such as JoinGame, ResultSpin, ResultBonusGame and
 * ResultX2Game first copy fields from the incoming data onto the properties, then raise their
 * event, so subscribers that read the properties see the new values. The events are static, so
 * subscriptions belong to the type rather than to one instance and are shared by every subscriber.
 * Spin reels arrive as a comma-separated string and are parsed into ListSlot as fifteen integers.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using Tortanix.Scripts.Models.Games.Farm;

namespace Tortanix.Scripts.Manager.Games.Farm
{
  public  class CoreData : FarmBehaviour
    {
        //===========Khởi tạo Event truyền trả===========

        public delegate void EventJoinGame();
        /// <summary>
        /// Raised by JoinGame after the session fields are copied; being static, its handlers stay
        /// attached until removed, independent of any CoreData instance.
        /// </summary>
        public static event EventJoinGame OnJoinGame;

        public delegate void EventResultSpin();
        public static event EventResultSpin OnResultSpin;

        public delegate void EventStopAutoServer();
        public static event EventStopAutoServer OnStopAutoServer;

        /// <summary>
        /// isForceStop receives the isAll argument passed to ResultBonusGame.
        /// </summary>
        public delegate void EventResultBonus(bool isForceStop);
        public static event EventResultBonus OnResultBonus;

        public delegate void EventUpdateJackpot(long jack);
        public static event EventUpdateJackpot OnUpdateJackpot;

        public delegate void EventResultX2();
        public static event EventResultX2 OnResultX2;


        /// <summary>
        /// Carries the text, a toast count and a MessageInfo exactly as passed to Message; CoreData
        /// neither stores nor inspects them.
        /// </summary>
        public delegate void EventMessage(string mess, int numToast,MessageInfo messageInfo);
        public static event EventMessage OnMessage;

        //===========VARIABLE===========
        private GamePlayer _gamePlayer;
        /// <summary>
        /// Every property below follows one pattern: the setter assigns only when the value differs
        /// and raises no event, so changes are announced only by the handler methods further down.
        /// </summary>
        public GamePlayer GamePlayer
        {
            set
            {
                if (_gamePlayer != value)
                {
                    _gamePlayer = value;
                }
            }
            get
            {
                return _gamePlayer;
            }
        }

        /// <summary>
        /// Replaced on each ResultSpin and ResultBonusGame; JoinGame leaves it as it was.
        /// </summary>
        private BonusGameData _bonusData;
        public BonusGameData BonusData
        {
            set
            {
                if (_bonusData != value)
                {
                    _bonusData = value;
                }
            }
            get
            {
                return _bonusData;
            }
        }

        private X2GameData _x2Data;
        public X2GameData X2Data
        {
            set
            {
                if (_x2Data != value)
                {
                    _x2Data = value;
                }
            }
            get
            {
                return _x2Data;
            }
        }

        /// <summary>
        /// Reel values of the latest spin as parsed by ConvertStringToList; empty until the first
        /// spin, and replaced by an empty list when a spin arrives with a null or empty slot
        /// string.
        /// </summary>
        private List<int> _listSlot = new List<int>();
        public List<int> ListSlot
        {
            set
            {
                if (_listSlot != value)
                {
                    _listSlot = value;
                }
            }
            get
            {
                return _listSlot;
            }
        }

        //===========User Info Cache===========
        private long _betValue = 100;    
        /// <summary>
        /// Starts at 100 and is overwritten by JoinGame and ResultSpin.
        /// </summary>
        public long BetValue
        {
            set
            {
                if (_betValue != value)
                {
                    _betValue = value;
                }
            }
            get
            {
                return _betValue;
            }
        }

        private int _roomId = 1;
        public int RoomId
        {
            set
            {
                if (_roomId != value)
                {
                    _roomId = value;
                }
            }
            get
            {
                return _roomId;
            }
        }

        private int _moneyType = 1;
        public int MoneyType
        {
            set
            {
                if (_moneyType != value)
                {
                    _moneyType = value;
                }
            }
            get
            {
                return _moneyType;
            }
        }

        /// <summary>
        /// Defaults to 25; only JoinGame updates it, from SlotInfo.LastLines.
        /// </summary>
        private int _lineNumber = 25;
        public int LineNumber
        {
            set
            {
                if (_lineNumber != value)
                {
                    _lineNumber = value;
                }
            }
            get
            {
                return _lineNumber;
            }
        }
    
        /// <summary>
        /// Updated only by ResultSpin, and only while the server is running auto-spin.
        /// </summary>
        private int _totalAutoSpin = 0;
        public int TotalAutoSpin
        {
            set
            {
                if (_totalAutoSpin != value)
                {
                    _totalAutoSpin = value;
                }
            }
            get
            {
                return _totalAutoSpin;
            }
        }

        /// <summary>
        /// None of the handler methods below writes TotalFreeSpin or FreeTickets; they change only
        /// through their setters.
        /// </summary>
        private int _totalFreeSpin = 0;
        public int TotalFreeSpin
        {
            set
            {
                if (_totalFreeSpin != value)
                {
                    _totalFreeSpin = value;
                }
            }
            get
            {
                return _totalFreeSpin;
            }
        }

        private int _freeTikets = 0;
        public int FreeTickets
        {
            set
            {
                if (_freeTikets != value)
                {
                    _freeTikets = value;
                }
            }
            get
            {
                return _freeTikets;
            }
        }

       
        private long _zonBalance; //ZonBalance
        public long ZonBalance
        {
            set
            {
                if (_zonBalance != value)
                {
                    _zonBalance = value;
                }
            }
            get
            {
                return _zonBalance;
            }
        }

        private long _zeniBalance; //ZeniBalance
        public long ZeniBalance
        {
            set
            {
                if (_zeniBalance != value)
                {
                    _zeniBalance = value;
                }
            }
            get
            {
                return _zeniBalance;
            }
        }

        /// <summary>
        /// No handler below writes TrialBalance, so it keeps its initial value unless assigned
        /// through the setter.
        /// </summary>
        private long _trialBalance = 50000000; //ZtrialBalance
        public long TrialBalance
        {
            set
            {
                if (_trialBalance != value)
                {
                    _trialBalance = value;
                }
            }
            get
            {
                return _trialBalance;
            }
        }



        //===========XU LY DU LIEU TRA VE===========
        public void JoinGame(GamePlayer gamePlayer)
        {
            // A null gamePlayer is stored here, but the next line then throws
            // NullReferenceException before any event fires.
            GamePlayer = gamePlayer;
            ZonBalance = gamePlayer.ZonBalance;
            ZeniBalance = gamePlayer.ZeniBalance;
            X2Data = gamePlayer.X2Game;
            MoneyType = gamePlayer.MoneyType;
            // Only JoinGame reads the line count and money type; ResultSpin leaves them untouched.
            LineNumber = gamePlayer.SlotInfo.LastLines;
            RoomId = gamePlayer.RoomID;
            BetValue = gamePlayer.BetValue;
           
            // The null check is needed because invoking an event with no subscribers throws
            // NullReferenceException; the same guard appears before every event below.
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
            RoomId = gamePlayer.RoomID;
            BetValue = gamePlayer.BetValue;
            // Unlike JoinGame, a spin also refreshes the bonus data and the reel list.
            BonusData = gamePlayer.BonusGame;
            X2Data = gamePlayer.X2Game;
            ListSlot = ConvertStringToList(gamePlayer.SpinData.SlotsData);
            // TotalAutoSpin follows the server count only while the server drives auto-spin;
            // otherwise the cached count is kept.
            if (gamePlayer.IsAutoSpinServer)
            {
                TotalAutoSpin = gamePlayer.TotalAutoSpin;
            }
            
            // Raised last, so handlers see the balances, bonus, X2 data and reels from this spin.
            if (OnResultSpin != null)
            {
                OnResultSpin();
            }
        }

        public void StopAutoServer(GamePlayer gamePlayer)
        {
            // Changes no cached state; it only relays the stop to subscribers.
            if (OnStopAutoServer != null)
            {
                OnStopAutoServer();
            }
        }

        public void ResultBonusGame(BonusGameData bonusGameData, bool isAll = false)
        {
            BonusData = bonusGameData;
            // Balances come from the bonus result, while GamePlayer keeps the values from its last
            // spin.
            ZonBalance = bonusGameData.ZonBalance;
            ZeniBalance = bonusGameData.ZeniBalance;

            if (OnResultBonus != null)
            {
                OnResultBonus(isAll);
            }
        }

        public void UpdateJackpot(long jackpot)
        {
            // The jackpot value is forwarded to subscribers but not cached.
            if (OnUpdateJackpot != null)
            {
                OnUpdateJackpot(jackpot);
            }
        }

        public void ResultX2Game(X2GameData X2GameData)
        {
            // Only X2Data changes; balances are left as they were.
            X2Data = X2GameData;

            if (OnResultX2 != null)
            {
                OnResultX2();
            }
        }

        public void UpdateSlotAccountInfo(SlotAccountInfo slotAccountInfo)
        {
        }

        public void Message(string mess, int numToast, MessageInfo messageInfo)
        {
            if (OnMessage != null)
            {
                OnMessage(mess,numToast, messageInfo);
            }
        }

        /// <summary>
        /// Clears the prize lines of the cached spin; returns silently if the player, its spin data
        /// or the prize lines are already null.
        /// </summary>
        public void ResetSpinData()
        {
            if (GamePlayer == null)
            {
                return;
            }
            if (GamePlayer.SpinData == null)
            {
                return;
            }
            if (GamePlayer.SpinData.PrizeLines == null)
            {
                return;
            }
            GamePlayer.SpinData.PrizeLines = null;
        }

        /// <summary>
        /// Splits the reel string on commas and parses the first fifteen entries in order, so
        /// "5,2,7,1,9,3,3,8,4,6,2,2,1,7,5" gives those fifteen integers. Extra entries are ignored,
        /// and null or empty input returns an empty list. Fewer than fifteen entries throw
        /// IndexOutOfRangeException, and a non-numeric entry throws FormatException.
        /// </summary>
        List<int> ConvertStringToList(string slotsData)
        {
            List<int> result = new List<int>();
            if (!string.IsNullOrEmpty(slotsData))
            {
                for (int i = 0; i < 15; i++)
                {
                    result.Add(int.Parse(slotsData.Split(',')[i]));
                }
            }
            return result;
        }
    }
}
