/*
 * Header of the VQZ game screen. It shows the jackpots of the three rooms plus a featured jackpot,
 * a minimized jackpot readout, the version text and a promotion banner for a recurring event.
 * Awake caches child objects and reads the event rule, days and start time from GameManager's
 * config. OnEnable subscribes to jackpot updates, multi-game and minimize events, and starts
 * polling the event status every 10 seconds. OnDisable undoes all of this. Jackpot lists flow into
 * SetJackpot. Event replies flow into CheckTime, which uses NextTimeStartFund to build the next
 * start text.
 */
using Tortanix.Scripts.Enums;

namespace Tortanix.Scripts.Manager.Games.VQZ
{
    using UnityEngine;
    using UnityEngine.UI;
    using System;
    using System.Collections.Generic;
    using Assets.Scripts.Managers;
    using Tortanix.Scripts.Managers.Games.MultiGames;
    using Tortanix.Scripts.Models.Games.VQZ;

    public class HeaderView : VQZBehaviour
    {
        #region Declaration

        /// <summary>
        /// These defaults are replaced in Initialization with the current week of year and year.
        /// They feed the next-week date calculation.
        /// </summary>
        private int _weekCurrent = 1;
        private int _yearCurrent = 2017;
        /// <summary>
        /// Room number 1 to 3, set by InitJoinGame. It selects which jackpot is featured.
        /// </summary>
        private int _roomIndex = 1;
        private GameObject _containerGeneral;
        private GameObject _bronzeContainer;
        private GameObject _goldContainer;
        private GameObject _masterContainer;
        private TextNumberHelper _masterGeneralJackpot;
        private TextNumberHelper _bronzeJackpot;
        private TextNumberHelper _goldJackpot;
        private TextNumberHelper _masterJackpot;
        private GameObject _containerMinimize;
        private TextNumberHelper _textJackpotMicroMinimize;
        private GameObject _microSelect;
        private GameObject _goldSelect;
        private GameObject _masterSelect;
        private Text _versionText;
        private Button _morePromotion;
        private Text _promotionText;
        private Text _promotionDetails;
        private GameObject _promotionBackground;
        private GameObject _promotionFullDetail;
        private GameObject _startPanel;
        private GameObject _completePanel;
        /// <summary>
        /// Event days from config, read as one-based weekdays: a value minus 1 is compared with
        /// DayOfWeek, where Sunday is 0. For example, 2 means Monday. The list is treated as
        /// ascending, so its last entry is the latest day of the week.
        /// </summary>
        private List<int> _days;
        private string _nextStartText;
        private int _dayOfWeek;
        private string _startTime;
        /// <summary>
        /// Last featured jackpot, kept so the minimized view can show it at once.
        /// </summary>
        private long _jackpotFeatured;

        #endregion

        #region Initialization

        private void Awake()
        {
            this.Initialization();
        }

        private void Initialization()
        {
            // Current Jackpot
            _containerGeneral = transform.Find("GeneralJackpot").gameObject;
            // A new TextNumberHelper is added here, whereas the minimized text at 178 is fetched
            // with GetComponent. That object must already carry one.
            _masterGeneralJackpot = transform.Find("MasterJackpotGeneral").gameObject.AddComponent<TextNumberHelper>();
            _bronzeContainer = _containerGeneral.transform.Find("BronzeContainer").gameObject;
            _goldContainer = _containerGeneral.transform.Find("GoldContainer").gameObject;
            _masterContainer = _containerGeneral.transform.Find("MasterContainer").gameObject;

            _bronzeJackpot = _bronzeContainer.transform.Find("JackpotAmountText").gameObject.AddComponent<TextNumberHelper>();
            _goldJackpot = _goldContainer.transform.Find("JackpotAmountText").gameObject.AddComponent<TextNumberHelper>();
            _masterJackpot = _masterContainer.transform.Find("JackpotAmountText").gameObject.AddComponent<TextNumberHelper>();


            // Minimize Jackpot
            _containerMinimize = transform.Find("JackpotMinimize").gameObject;
            _textJackpotMicroMinimize = _containerMinimize.transform.Find("JackpotAmountText").GetComponent<TextNumberHelper>();
            
            // Version Text
            _versionText = transform.Find("TextVersion").GetComponent<Text>();
            // Application.version is inserted after "v ". SetVersion can later overwrite the whole
            // text.
            _versionText.text = string.Format("v {0}             h V12", Application.version);


            // Promotion
            _morePromotion = transform.Find("MorePromotionNews").GetComponent<Button>();
            _promotionText = _morePromotion.transform.Find("Text").GetComponent<Text>();
            _promotionFullDetail = _morePromotion.transform.Find("PromotionFullDetail").gameObject;
            _promotionDetails = _promotionFullDetail.transform.Find("Text").GetComponent<Text>();
            _promotionBackground = transform.Find("PromotionNewsBackground").gameObject;
            _startPanel = _bronzeContainer.transform.Find("StartPanel").gameObject;
            _completePanel = _goldContainer.transform.Find("StartPanel").gameObject;

            _microSelect = transform.Find("JackpotMicroSelect").gameObject;
            _goldSelect = transform.Find("JackpotGoldSelect").gameObject;
            _masterSelect = transform.Find("JackpotMasterSelect").gameObject;
            
            // The minimized readout stays hidden until VQZManager raises OnMinimize.
            _containerMinimize.SetActive(false);

            // The weekday, week and year are captured once here and reused by every later
            // NextTimeStartFund call.
            _dayOfWeek = (int) DateTime.Today.DayOfWeek;
            var dateFormat = System.Globalization.DateTimeFormatInfo.CurrentInfo;
            // The week number follows the current culture's week rule and first day of week.
            _weekCurrent = dateFormat.Calendar.GetWeekOfYear(DateTime.Now, dateFormat.CalendarWeekRule, dateFormat.FirstDayOfWeek); 
            _yearCurrent = DateTime.Now.Year;

            _promotionDetails.text = GameManager.GameConfig.EventConfig.VqzEventRule;
            _days = GameManager.GameConfig.EventConfig.VqzEventDate;
            _startTime = GameManager.GameConfig.EventConfig.VqzEventTime;

            // The promotion objects stay hidden until the first event reply reaches CheckTime.
            _morePromotion.gameObject.SetActive(false);
            _promotionBackground.gameObject.SetActive(false);
            _startPanel.SetActive(false);
            _completePanel.SetActive(false);
            _morePromotion.onClick.AddListener(OnClickPromotion);
        }

        private void OnEnable()
        {
            // Get Promotion
            InvokeRepeating("GetListEvent", 1f, 10f);

            GameManager.OnGetListJackpotHandler += SetJackpot;

            // A cached jackpot list is applied at once, so values show without waiting for the
            // next update event.
            if (GameManager.ListGameJackpot != null)
            {
                SetJackpot(GameManager.ListGameJackpot);
            }
            MultiGameManager.OnPlayMultiGame += HandlePlayMulPlayMultiGame;
            MultiGameManager.OnNonPlayMultiGame += HandleNonPlayMultiGame;
            VQZManager.OnMinimize += HandleMinimize;
            VQZManager.OnNoneMinimize += HandleNoneMinimize;
            // This syncs with the current multi-game state, since events raised while the object
            // was disabled were not received.
            if (MultiGameManager.Instance.IsPlayMultiGame)
            {
                HandlePlayMulPlayMultiGame();
            }
            else
            {
                HandleNonPlayMultiGame();
            }
        }

        private void OnDisable()
        {
            // Stops the repeating poll by the same string name used to start it.
            CancelInvoke("GetListEvent");

            GameManager.OnGetListJackpotHandler -= SetJackpot;
            MultiGameManager.OnPlayMultiGame -= HandlePlayMulPlayMultiGame;
            MultiGameManager.OnNonPlayMultiGame -= HandleNonPlayMultiGame;
            VQZManager.OnMinimize -= HandleMinimize;
            VQZManager.OnNoneMinimize -= HandleNoneMinimize;
        }

        private void HandlePlayMulPlayMultiGame()
        {
            _containerGeneral.SetActive(false);
        }

        private void HandleNonPlayMultiGame()
        {
            _containerGeneral.SetActive(true);
        }

        public void HandleMinimize()
        {
            _containerMinimize.SetActive(true);
            // Shows the stored featured value directly, rather than waiting for the next jackpot
            // update.
            _textJackpotMicroMinimize.SetTo(_jackpotFeatured);
        }

        public void HandleNoneMinimize()
        {
            _containerMinimize.SetActive(false);
            // Resets the readout to 0 while hidden.
            _textJackpotMicroMinimize.SetTo(0);
        }

        /// <summary>
        /// For room numbers 1 to 3, this hides the container of the joined room and shows its
        /// select marker. For example, roomId 2 hides the gold container and shows _goldSelect,
        /// while the bronze and master containers stay visible. Any other value shows all three
        /// containers and no marker.
        /// </summary>
        public void InitJoinGame(int roomId)
        {
            _roomIndex = roomId;
            _bronzeContainer.SetActive(roomId != 1);
            _goldContainer.SetActive(roomId != 2);
            _masterContainer.SetActive(roomId != 3);
            _microSelect.SetActive(roomId == 1);
            _goldSelect.SetActive(roomId == 2);
            _masterSelect.SetActive(roomId == 3);
        }        

        #endregion

        #region Jackpot

        /// <summary>
        /// Jackpot event handler
        /// </summary>
        private void SetJackpot(List<Assets.Scripts.Models.Common.JackpotModel> jackpots)
        {
            // An empty list leaves every displayed value unchanged.
            if (jackpots.Count == 0)
                return;
            // FindAll keeps the list order, so positions map to rooms: index 0 is master, 1 is
            // gold and 2 is bronze.
            List<Assets.Scripts.Models.Common.JackpotModel> jackpotModels = jackpots.FindAll(x => x.GameId == EGame.VQZ);

            if (jackpotModels.Count > 2)
                _bronzeJackpot.IncreaseTo(jackpotModels[2].Jackpot);

            if (jackpotModels.Count > 1)
                _goldJackpot.IncreaseTo(jackpotModels[1].Jackpot);

            if (jackpotModels.Count > 0)
                _masterJackpot.IncreaseTo(jackpotModels[0].Jackpot);
            
            // The featured index is 3 − _roomIndex: room 1 gives index 2 (bronze), room 2 gives 1
            // (gold) and room 3 gives 0 (master). With fewer than three entries, the previous
            // featured value is kept.
            if(jackpotModels.Count > 2)
                _jackpotFeatured = jackpotModels[3 - _roomIndex].Jackpot;

            if (_jackpotFeatured > 0)
            {
                _masterGeneralJackpot.IncreaseTo(_jackpotFeatured);
                // The minimized text only animates while it is visible. HandleMinimize sets it
                // when it is shown.
                if (_containerMinimize.activeSelf)
                {
                    _textJackpotMicroMinimize.IncreaseTo(_jackpotFeatured);
                }
            }
        }

        #endregion

        #region Version

        public void SetVersion(string version)
        {
            _versionText.text = version;
        }
        
        public void ShowHideEvent(int show)
        {
          // Restarts the 10-second event poll, for example after CheckTime stopped it on status
          // -1.
          InvokeRepeating("GetListEvent", 1f, 10f);
        }

        #endregion

        #region Promotion

        private void OnClickPromotion()
        {
            if (_promotionFullDetail.activeSelf)
            {
                _promotionFullDetail.SetActive(false);
            }
            else
            {
                _promotionFullDetail.SetActive(true);
            }
        }

        private void GetListEvent()
        {
            // Requests the VQZ event state. The reply is delivered to CheckTime.
            BDontDestroySingleton<GameManager>.Instance.Connector.GetEventVQZ(CheckTime);
          }

        /// <summary>
        /// Returns the next event start as a yyyy-MM-dd date, a space, _startTime and ":00".
        /// isNextDH true skips today even when today is an event day. _days needs at least one
        /// entry. Example with _days [2,4,6] (Monday, Wednesday, Friday): on Wednesday (_dayOfWeek
        /// 3), false returns today and true returns today + (6−1−3) = Friday. On Saturday (6 &gt;
        /// 5), the result is the date from Utils.FirstDateOfWeek for this week and year, plus 7 +
        /// (2−1) days.
        /// </summary>
        private string NextTimeStartFund(bool isNextDH)
        {
            if (_dayOfWeek > _days[_days.Count - 1] - 1)
            {
                // Nex time is next week + date
                _nextStartText = (Utils.FirstDateOfWeek(_weekCurrent, _yearCurrent).AddDays(7 + (_days[0] - 1))).ToString("yyyy-MM-dd");
            }
            else
            {
                for (var i = 0; i < _days.Count; i++)
                {
                    // The first event day still ahead this week wins, because the list is
                    // ascending.
                    if (_dayOfWeek < _days[i] - 1)
                    {
                        // Next time is this week with date
                        _nextStartText = DateTime.Today.AddDays(_days[i] - 1 - _dayOfWeek).ToString("yyyy-MM-dd");
                        break;
                    }
                    if (_dayOfWeek == _days[i] - 1)
                    {
                        if (!isNextDH)
                        {
                            _nextStartText = DateTime.Today.ToString("yyyy-MM-dd");
                        }
                        else
                        {
                            // Today is the last event day, so the date moves to the first event
                            // day of next week.
                            if (i < _days.Count - 1)
                            {
                                //Next time is next with date
                                _nextStartText = DateTime.Today.AddDays(_days[i + 1] - 1 - _dayOfWeek).ToString("yyyy-MM-dd");
                            }
                            else
                            {
                                // Nex time is next week + date
                                _nextStartText = (Utils.FirstDateOfWeek(_weekCurrent, _yearCurrent).AddDays(7 + (_days[0] - 1))).ToString("yyyy-MM-dd");
                            }
                        }
                        break;
                    }
                }
            }
           
            return _nextStartText + " " + _startTime + ":00";
        }

        private void CheckTime(EventModel tobe)
        {
            // The banner is only handled when Model.RoomId is 1 or 2. Its list entry is read at
            // RoomId − 1.
            if (Model.RoomId < 3)
            {
                _morePromotion.gameObject.SetActive(true);
                // Status -1 shows the next start and stops polling until ShowHideEvent restarts
                // it. Statuses other than -1 and 1 only reveal the button.
                if (tobe.status == -1)
                {
                    _promotionText.text = NextTimeStartFund(false);
                    _completePanel.SetActive(false);
                    _startPanel.SetActive(false);
                    CancelInvoke("GetListEvent");
                }
                else if (tobe.status == 1)
                {
                    _completePanel.SetActive(true);
                    _startPanel.SetActive(true);
                    // The checks run in order: remaining time, then a pending multiplier, then a
                    // running multiplier, and otherwise the next start skipping today. Only the
                    // running case shows the background.
                    if (tobe.remainTime > 0)
                    {
                        _promotionText.text = NextTimeStartFund(false);
                        _promotionBackground.SetActive(false);
                    }
                    else if (tobe.list[Model.RoomId - 1].nextX2 > 0)
                    {
                        _promotionText.text = "Fund X" + tobe.list[Model.RoomId - 1].nextX2 + " :";
                        _promotionBackground.SetActive(false);
                    }
                    else if (tobe.list[Model.RoomId - 1].remainX2 > 0)
                    {
                        // The room's remainX2 value is appended to the localized label.
                        _promotionText.text =
                            "Th\u1eddi gian \u0111\u1ec3 cu\u1ed9c Fund X" + tobe.list[Model.RoomId - 1].remainX2 + " :";
                        _promotionBackground.SetActive(true);
                    }
                    else
                    {
                        _promotionText.text = NextTimeStartFund(true);                        
                        _promotionBackground.SetActive(false);
                    }
                }
            }
        }

        #endregion

    }
}
