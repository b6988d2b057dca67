/*
 * Keeps the Tai Xiu table in step with the hub's pushes. CurrentSessionTaiXiu sets the session and
 * its countdown, CurrentRoomsTaiXiu sets the side totals of the room chosen by BetType, and the
 * account and result methods set the player's part. Between pushes, Update counts the time down
 * locally and redraws the balance every frame. A bet goes out through TaiXiuManager.Hub.SetBet,
 * and its answer comes back through ShowMessage and UpdateBetOfAccount. ClearWhenClose drops all
 * session state, so the next session push counts as a new session.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Managers.Games.MultiGames;
using Tortanix.Scripts.Enums;
using Tortanix.Scripts.Enums.Games.TaiXiu;
using Tortanix.Scripts.Models;
using Tortanix.Scripts.Models.Games.TaiXiu;
using UnityEngine;
using UnityEngine.UI;

namespace Tortanix.Scripts.Manager.Games.TaiXiu
{
    /// <summary>
    /// The Tai Xiu table, drawn by MinigameHub's pushes: the session and its time, each side's
    /// totals with the player's own bets, the dice of the last result and the recent results. A
    /// bet is a side, an amount from the chips or typed, then the confirm button. Location 1 is
    /// Xiu and 2 is Tai.
    /// </summary>
    public class TaiXiuContainer : MonoBehaviour
    {
        /// <summary>
        /// The side values are also the indexes into the three-slot side arrays below, so slot 0 of
        /// those arrays is never used.
        /// </summary>
        public const int Xiu = 1;
        public const int Tai = 2;
        /// <summary>
        /// LoadHistory finds Item0 to Item19 under History by name, so this must not exceed the
        /// number of those children.
        /// </summary>
        public const int HistoryShown = 20;
        public const float MessageTime = 3f;
        /// <summary>
        /// Chip i is the child named "Chip" + i, and each press adds its value to the typed amount.
        /// </summary>
        public static readonly long[] ChipValues = { 1000, 10000, 100000, 1000000 };

        /// <summary>
        /// The room: 1 bets Zon, 2 bets Zeni.
        /// </summary>
        public int BetType = 1;

        private Text _txtSession;
        private Text _txtTime;
        private Text _txtBalance;
        private Text _txtMessage;
        private Text _txtDiceSum;
        private GameObject _objDices;
        /// <summary>
        /// Sized 3 so that _txtTotal[Xiu] and _txtTotal[Tai] can be indexed by location with no
        /// offset.
        /// </summary>
        private readonly Image[] _imgDices = new Image[3];
        private readonly Text[] _txtTotal = new Text[3];
        private readonly Text[] _txtAccounts = new Text[3];
        private readonly Text[] _txtMyBet = new Text[3];
        private readonly GameObject[] _objWin = new GameObject[3];
        private GameObject _objBetPanel;
        private Text _txtBetSide;
        private InputField _inputBet;
        private Transform _history;
        private TaiXiuStatisticalManager _statistical;
        private TaiXiuBetDetailManager _betDetail;

        /// <summary>
        /// Null until the first session push and again after ClearWhenClose; Update counts down
        /// only while it is set.
        /// </summary>
        private LdSession _session;
        /// <summary>
        /// Seconds left in the current phase, taken from each session push and counted down between
        /// pushes.
        /// </summary>
        private float _remain;
        /// <summary>
        /// The side of the open bet panel, set by OpenBet and sent by ConfirmBet.
        /// </summary>
        private int _location;
        /// <summary>
        /// The session whose dice are already shown, so waiting pushes ask for the result only
        /// once; 0 means none.
        /// </summary>
        private long _resultShown;
        private List<TxHistoryModel> _lsHistory = new List<TxHistoryModel>();
        private List<AccountBetModel> _myBets = new List<AccountBetModel>();

        private void Awake()
        {
            _txtSession = transform.Find("TxtSession").GetComponent<Text>();
            _txtTime = transform.Find("TxtTime").GetComponent<Text>();
            _txtBalance = transform.Find("TxtBalance").GetComponent<Text>();
            _txtMessage = transform.Find("TxtMessage").GetComponent<Text>();
            _objDices = transform.Find("Dices").gameObject;
            for (int i = 0; i < 3; i++)
            {
                _imgDices[i] = _objDices.transform.Find("Dice" + (i + 1)).GetComponent<Image>();
            }
            _txtDiceSum = _objDices.transform.Find("TxtSum").GetComponent<Text>();

            foreach (int location in new[] { Xiu, Tai })
            {
                Transform side = transform.Find(location == Xiu ? "Xiu" : "Tai");
                _txtTotal[location] = side.Find("TxtTotal").GetComponent<Text>();
                _txtAccounts[location] = side.Find("TxtAccounts").GetComponent<Text>();
                _txtMyBet[location] = side.Find("TxtMyBet").GetComponent<Text>();
                _objWin[location] = side.Find("ObjWin").gameObject;
                // The listener captures this local, so each button keeps its own side.
                int chosen = location;
                side.Find("BtnBet").GetComponent<Button>().onClick.AddListener(() => OpenBet(chosen));
            }

            _objBetPanel = transform.Find("BetPanel").gameObject;
            _txtBetSide = _objBetPanel.transform.Find("TxtSide").GetComponent<Text>();
            _inputBet = _objBetPanel.transform.Find("InputBet").GetComponent<InputField>();
            for (int i = 0; i < ChipValues.Length; i++)
            {
                // The amount is copied before the listener captures it; capturing the loop counter
                // i would give every chip the value at the end of the loop.
                long value = ChipValues[i];
                Transform chip = _objBetPanel.transform.Find("Chip" + i);
                chip.Find("Text").GetComponent<Text>().text = Utils.NumberGroup(value);
                chip.GetComponent<Button>().onClick.AddListener(() => AddChip(value));
            }
            _objBetPanel.transform.Find("BtnConfirm").GetComponent<Button>().onClick.AddListener(ConfirmBet);
            _objBetPanel.transform.Find("BtnCancel").GetComponent<Button>().onClick.AddListener(CloseBet);

            _history = transform.Find("History");
            transform.Find("BtnStatistical").GetComponent<Button>().onClick.AddListener(ShowStatistical);
            transform.Find("ToggleZeni").GetComponent<Toggle>().onValueChanged.AddListener(ChangeBetType);
            transform.Find("BtnClose").GetComponent<Button>().onClick.AddListener(() => MultiGameElement.Close(EGame.TaiXiu));

            // The panels are added inactive, so that each wakes when first shown.
            GameObject statistical = transform.Find("Statistical").gameObject;
            statistical.SetActive(false);
            _statistical = statistical.AddComponent<TaiXiuStatisticalManager>();
            GameObject betDetail = transform.Find("BetDetail").gameObject;
            betDetail.SetActive(false);
            _betDetail = betDetail.AddComponent<TaiXiuBetDetailManager>();

            // The table starts in its cleared state until the pushes draw it.
            ClearWhenClose();
        }

        private void Update()
        {
            if (_session != null && _remain > 0)
            {
                // Clamped at zero and shown rounded up: 4.2 seconds left with a 0.3 second frame
                // leaves 3.9 and shows 4. At 0 the countdown stops until the next push.
                _remain = Mathf.Max(0, _remain - Time.deltaTime);
                _txtTime.text = Mathf.CeilToInt(_remain).ToString();
            }
            AccountModel account = BDontDestroySingleton<GameManager>.Instance.AccountInfo;
            if (account != null)
            {
                // Room 1 shows the Zon balance and room 2 the Zeni balance, so switching the
                // toggle switches which balance is shown.
                _txtBalance.text = Utils.NumberGroup(BetType == 1 ? account.ZonBalance : account.ZeniBalance);
            }
        }

        /// <summary>
        /// Drops what the table shows, as when it closes; the next pushes draw it again.
        /// </summary>
        public void ClearWhenClose()
        {
            // With no session, the next CurrentSessionTaiXiu treats its session as new and clears
            // the bets and dice.
            _session = null;
            _remain = 0;
            _resultShown = 0;
            _myBets = new List<AccountBetModel>();
            _lsHistory = new List<TxHistoryModel>();
            _txtSession.text = string.Empty;
            _txtTime.text = string.Empty;
            foreach (int location in new[] { Xiu, Tai })
            {
                _txtTotal[location].text = "0";
                _txtAccounts[location].text = "0";
                _txtMyBet[location].text = "0";
                _objWin[location].SetActive(false);
            }
            _objDices.SetActive(false);
            _objBetPanel.SetActive(false);
            _txtMessage.gameObject.SetActive(false);
            // Only hides the history items; LoadHistory shows them again.
            foreach (Transform item in _history)
            {
                item.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// The answer to a bet: 1 when it is taken, else the reason.
        /// </summary>
        public void ShowMessage(int code)
        {
            ShowText(code == 1 ? "Đặt cược thành công" : ErrorText(code));
        }

        public void CurrentRoomsTaiXiu(List<LdRoom> rooms)
        {
            // Pushes carry every room, and only the one matching BetType is drawn; if none
            // matches, the totals stay unchanged.
            LdRoom room = rooms.FirstOrDefault(r => r.BetType == BetType);
            if (room == null)
            {
                return;
            }
            _txtTotal[Xiu].text = Utils.NumberGroup(room.TotalBetValue1);
            _txtAccounts[Xiu].text = room.TotalAccount1.ToString();
            _txtTotal[Tai].text = Utils.NumberGroup(room.TotalBetValue2);
            _txtAccounts[Tai].text = room.TotalAccount2.ToString();
        }

        /// <summary>
        /// A new session clears the last one's bets and dice; while the result shows, the dice of
        /// the session are asked for if they have not come.
        /// </summary>
        public void CurrentSessionTaiXiu(LdSession session)
        {
            // Repeated pushes for the same session id keep the player's bets, and only a different
            // id clears them.
            bool isNew = _session == null || _session.GameSessionID != session.GameSessionID;
            _session = session;
            _txtSession.text = "#" + session.GameSessionID;
            if (session.GameStatus == (int)LdSessionStatus.BETTING)
            {
                _remain = session.RemainBetting;
                if (isNew)
                {
                    _myBets = new List<AccountBetModel>();
                    ShowMyBets();
                    _objDices.SetActive(false);
                    _objWin[Xiu].SetActive(false);
                    _objWin[Tai].SetActive(false);
                }
            }
            else
            {
                _remain = session.RemainWaiting;
                _objBetPanel.SetActive(false);
                // UpdateResultTaiXiu records the session id, so later waiting pushes for that
                // session stop asking for the dice.
                if (_resultShown != session.GameSessionID)
                {
                    TaiXiuManager.Hub.GetCurrentResult();
                }
            }
            _txtTime.text = Mathf.CeilToInt(_remain).ToString();
        }

        /// <summary>
        /// The recent results, newest first; each opens its bet details.
        /// </summary>
        public void LoadHistory(List<TxHistoryModel> history)
        {
            // Kept for the statistics panel and the bet details, which are opened later from this
            // list.
            _lsHistory = history;
            _betDetail.LoadHistoryGame(history);
            for (int i = 0; i < HistoryShown; i++)
            {
                Transform item = _history.Find("Item" + i);
                // With fewer than 20 results the remaining items are hidden; results past the 20th
                // are not drawn.
                bool shown = i < history.Count;
                item.gameObject.SetActive(shown);
                if (!shown)
                {
                    continue;
                }
                TxHistoryModel his = history[i];
                item.Find("Text").GetComponent<Text>().text = his.DiceSum.ToString();
                Button button = item.GetComponent<Button>();
                // The items are reused on every push, so old listeners are removed before the new
                // one is added.
                button.onClick.RemoveAllListeners();
                button.onClick.AddListener(() => ShowBetDetail(his));
            }
            // The statistics panel is refreshed only while it is open; otherwise ShowStatistical
            // passes it _lsHistory when opened.
            if (_statistical.gameObject.activeSelf)
            {
                _statistical.Show(history);
            }
        }

        /// <summary>
        /// The player's bets of the session after a bet, the amount just placed and the balance
        /// left in the room's money.
        /// </summary>
        public void UpdateBetOfAccount(List<AccountBetModel> bets, long amount, long balance)
        {
            _myBets = bets;
            ShowMyBets();
            AccountModel account = BDontDestroySingleton<GameManager>.Instance.AccountInfo;
            if (account != null && bets.Count > 0)
            {
                // The room of the last bet decides which balance is overwritten; an empty list
                // leaves both balances unchanged.
                if (bets.Last().BetType == 1)
                {
                    account.ZonBalance = balance;
                }
                else
                {
                    account.ZeniBalance = balance;
                }
            }
            _objBetPanel.SetActive(false);
        }

        public void UpdateResultTaiXiu(LdSessionResult result)
        {
            _resultShown = result.GameSessionID;
            List<Sprite> sprites = TaiXiuManager.Instance.SpriteDices;
            int[] dices = { result.Dice1, result.Dice2, result.Dice3 };
            for (int i = 0; i < 3; i++)
            {
                // Dice values start at 1, so a 1 takes sprites[0]; the list needs a sprite for
                // each face.
                _imgDices[i].sprite = sprites[dices[i] - 1];
            }
            // For dice 3, 4 and 6 the sum shown is 13.
            _txtDiceSum.text = dices.Sum().ToString();
            _objDices.SetActive(true);
            _objWin[Xiu].SetActive(result.LocationIDWin == Xiu);
            _objWin[Tai].SetActive(result.LocationIDWin == Tai);
        }

        /// <summary>
        /// What the player's bets of the session paid; the balance is read again. A bet refunded
        /// in full leaves the refund's message.
        /// </summary>
        public void ResultOfAccount(List<BetDetailsModel> results)
        {
            long prize = results.Sum(r => r.PrizeValue);
            // The stake that was not refunded: a 100000 bet with 30000 refunded and no prize shows
            // a loss of 70000. A full refund with no prize gives 0 and shows nothing, so the
            // refund message stays.
            long played = results.Sum(r => r.BetValue - r.RefundValue);
            if (prize > 0)
            {
                ShowText("Thắng " + Utils.NumberGroup(prize));
            }
            else if (played > 0)
            {
                ShowText("Thua " + Utils.NumberGroup(played));
            }
            BDontDestroySingleton<GameManager>.Instance.UpdateAccount();
        }

        /// <summary>
        /// What went back of the player's bets on the larger side, with the room's totals.
        /// </summary>
        public void Refund(LdRoom room, List<BetDetailsModel> refunds)
        {
            // The totals are redrawn only when the refunded room is the one on screen, but the
            // refund text and account update always run.
            if (room.BetType == BetType)
            {
                CurrentRoomsTaiXiu(new List<LdRoom> { room });
            }
            ShowText("Hoàn trả " + Utils.NumberGroup(refunds.Sum(r => r.RefundValue)));
            BDontDestroySingleton<GameManager>.Instance.UpdateAccount();
        }

        /// <summary>
        /// The text of an answer that is not a success.
        /// </summary>
        public static string ErrorText(long code)
        {
            switch (code)
            {
                case -2: return "Bạn cần đăng nhập để đặt cược";
                case -102: return "Số dư không đủ";
                case -103: return "Mức cược không hợp lệ";
                case -105: return "Hết thời gian đặt cược";
                case -109: return "Không được đặt cả hai cửa";
                // Any code not listed shows with its number.
                default: return "Lỗi " + code;
            }
        }

        private void ShowMyBets()
        {
            foreach (int location in new[] { Xiu, Tai })
            {
                // Only this room's bets on this side are summed, so switching rooms shows that
                // room's own stake.
                _txtMyBet[location].text = Utils.NumberGroup(_myBets.Where(b => b.LocationID == location && b.BetType == BetType).Sum(b => b.BetValue));
            }
        }

        private void ShowText(string text)
        {
            _txtMessage.text = text;
            _txtMessage.gameObject.SetActive(true);
            // Cancelling the pending hide gives each new message its full MessageTime.
            CancelInvoke("HideText");
            Invoke("HideText", MessageTime);
        }

        private void HideText()
        {
            _txtMessage.gameObject.SetActive(false);
        }

        private void OpenBet(int location)
        {
            _location = location;
            _txtBetSide.text = location == Xiu ? "Xỉu" : "Tài";
            _inputBet.text = string.Empty;
            _objBetPanel.SetActive(true);
        }

        private void AddChip(long value)
        {
            long amount;
            // An empty or non-numeric field parses as 0, so pressing the 10000 chip on an empty
            // field gives "10000".
            long.TryParse(_inputBet.text, out amount);
            _inputBet.text = (amount + value).ToString();
        }

        private void ConfirmBet()
        {
            long amount;
            // Bad or non-positive input is refused here with the invalid-amount text and is never
            // sent. The panel stays open and is closed by UpdateBetOfAccount or Cancel.
            if (!long.TryParse(_inputBet.text, out amount) || amount <= 0)
            {
                ShowText(ErrorText(-103));
                return;
            }
            TaiXiuManager.Hub.SetBet(BetType, _location, amount);
        }

        private void CloseBet()
        {
            _objBetPanel.SetActive(false);
        }

        private void ChangeBetType(bool isZeni)
        {
            BetType = isZeni ? 2 : 1;
            ShowMyBets();
            // The totals of the new room are drawn when the rooms push answers this request.
            TaiXiuManager.Hub.GetCurrentRooms(BetType);
        }

        private void ShowStatistical()
        {
            _statistical.Show(_lsHistory);
        }

        private void ShowBetDetail(TxHistoryModel his)
        {
            // The panel is given the history before the chosen session is opened in it.
            _betDetail.Show(_lsHistory);
            _betDetail.InitStartDetail(his);
        }
    }
}
