/*
 * Draws the Three Card table from pushed data. Each public method writes only its own texts: the
 * session and countdown, room totals, bets, VIP seats, dealt cards, results, history and jackpot.
 * Per-location arrays are indexed by location id, 0 being the dealer and 1 to Zones the betting
 * zones. Seat arrays are indexed 1 to Seats. Buttons send the zone or seat and the chosen chip's
 * index and value to the hub. The current session, the countdown, the account-to-seat map and the
 * player's own seat are shared between calls, and ClearWhenClose drops them.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Managers.Games.MultiGames;
using Tortanix.Scripts.Enums;
using Tortanix.Scripts.Models;
using Tortanix.Scripts.Models.Games.ThreeCard;
using UnityEngine;
using UnityEngine.UI;

namespace Tortanix.Scripts.Managers.Games.ThreeCard
{
    /// <summary>
    /// The Three Card table, drawn by MinigameHub's pushes: the session and its time, the dealer
    /// (location 0) and the four zones with their totals, the player's bets and the cards dealt,
    /// the VIP seats, the jackpot and the last sessions. A chip picks the amount and a zone's button
    /// bets it; the bets wait for the finish button unless the room confirms them itself.
    /// </summary>
    public class ThreeCardContainer : MonoBehaviour
    {
        public const int Zones = 4;
        public const int Seats = 6;
        public const int HistoryShown = 10;
        /// <summary>
        /// Chip amounts by index. _chipIndex always points into this array, and a bet sends both
        /// the index and the value at that index.
        /// </summary>
        public static readonly long[] ChipValues = { 1000, 10000, 100000, 1000000 };

        /// <summary>
        /// Cleared while the app is paused, so that a result that comes meanwhile is not played;
        /// the next session sets it again.
        /// </summary>
        public bool IsAllowShowResult = true;

        private Text _txtSession;
        private Text _txtTime;
        private Text _txtJackpot;
        private Text _txtOnline;
        private Text _txtBalance;
        private Text _txtMessage;
        private Text _txtChip;
        /// <summary>
        /// Sized Zones + 1 so location ids index these arrays directly. Slot 0, the dealer, has
        /// only cards and point. Its total, bet, win and jackpot slots stay null, and every loop
        /// over those starts at 1.
        /// </summary>
        private readonly Text[] _txtTotal = new Text[Zones + 1];
        private readonly Text[] _txtMyBet = new Text[Zones + 1];
        private readonly Text[] _txtCards = new Text[Zones + 1];
        private readonly Text[] _txtPoint = new Text[Zones + 1];
        private readonly GameObject[] _objWin = new GameObject[Zones + 1];
        private readonly GameObject[] _objJackpot = new GameObject[Zones + 1];
        /// <summary>
        /// Sized Seats + 1 so seat positions 1 to Seats index these arrays; slot 0 is never filled.
        /// </summary>
        private readonly Text[] _txtSeatName = new Text[Seats + 1];
        private readonly Text[] _txtSeatBet = new Text[Seats + 1];
        private readonly Text[] _txtSeatPrize = new Text[Seats + 1];
        private GameObject _btnFinish;
        private GameObject _btnStandUp;
        private Transform _history;
        private TcChickenManager _chicken;

        private ThreeCardSession _session;
        /// <summary>
        /// Seconds left in the session's current phase, counted down in Update.
        /// </summary>
        private float _remain;
        private int _chipIndex;
        /// <summary>
        /// The player's own seat, 0 while standing; RenderVipPlayer rebuilds it.
        /// </summary>
        private int _mySeat;
        /// <summary>
        /// Counter of flash messages, so a timed hide only clears the message it showed.
        /// </summary>
        private int _flash;
        /// <summary>
        /// Account id to VIP seat, used to put result prizes at the right seat.
        /// </summary>
        private readonly Dictionary<long, int> _seatOf = new Dictionary<long, int>();

        private void Awake()
        {
            _txtSession = transform.Find("TxtSession").GetComponent<Text>();
            _txtTime = transform.Find("TxtTime").GetComponent<Text>();
            _txtJackpot = transform.Find("TxtJackpot").GetComponent<Text>();
            _txtOnline = transform.Find("TxtOnline").GetComponent<Text>();
            _txtBalance = transform.Find("TxtBalance").GetComponent<Text>();
            _txtMessage = transform.Find("TxtMessage").GetComponent<Text>();
            for (int z = 0; z <= Zones; z++)
            {
                Transform zone = transform.Find("Zone" + z);
                _txtCards[z] = zone.Find("TxtCards").GetComponent<Text>();
                _txtPoint[z] = zone.Find("TxtPoint").GetComponent<Text>();
                if (z == 0)
                {
                    continue;
                }
                _txtTotal[z] = zone.Find("TxtTotal").GetComponent<Text>();
                _txtMyBet[z] = zone.Find("TxtMyBet").GetComponent<Text>();
                _objWin[z] = zone.Find("ObjWin").gameObject;
                _objJackpot[z] = zone.Find("ObjJackpot").gameObject;
                // Copied on each pass because the for loop shares z with every lambda. Without the
                // copy, every button would bet on zone Zones + 1. The chip index is read at click
                // time, so the latest chosen chip is used.
                int chosen = z;
                zone.Find("BtnBet").GetComponent<Button>().onClick.AddListener(() => ThreeCardGameManager.Hub.TcSetBet(chosen, _chipIndex, ChipValues[_chipIndex]));
            }

            Transform chips = transform.Find("Chips");
            _txtChip = chips.Find("TxtChip").GetComponent<Text>();
            for (int i = 0; i < ChipValues.Length; i++)
            {
                int index = i;
                Transform chip = chips.Find("Chip" + i);
                chip.Find("Text").GetComponent<Text>().text = Utils.NumberGroup(ChipValues[i]);
                chip.GetComponent<Button>().onClick.AddListener(() => ChooseChip(index));
            }
            // Starts on chip 0 so the label and _chipIndex agree before any click.
            ChooseChip(0);
            _txtMessage.gameObject.SetActive(false);

            for (int s = 1; s <= Seats; s++)
            {
                Transform seat = transform.Find("Vip/Seat" + s);
                _txtSeatName[s] = seat.Find("TxtName").GetComponent<Text>();
                _txtSeatBet[s] = seat.Find("TxtBet").GetComponent<Text>();
                _txtSeatPrize[s] = seat.Find("TxtPrize").GetComponent<Text>();
                // Copied for the same reason as the zone index: each seat button must keep its own
                // position.
                int position = s;
                seat.GetComponent<Button>().onClick.AddListener(() => ThreeCardGameManager.Hub.TcSitToVip(position));
            }
            _btnStandUp = transform.Find("BtnStandUp").gameObject;
            _btnStandUp.GetComponent<Button>().onClick.AddListener(() => ThreeCardGameManager.Hub.TcStandUpVip());

            _btnFinish = transform.Find("BtnFinish").gameObject;
            _btnFinish.GetComponent<Button>().onClick.AddListener(() => ThreeCardGameManager.Hub.TcFinishBet(0));
            transform.Find("BtnReset").GetComponent<Button>().onClick.AddListener(() => ThreeCardGameManager.Hub.TcReset(_chipIndex));
            // ReBet also tells the hub whether the player sits in a VIP seat.
            transform.Find("BtnReBet").GetComponent<Button>().onClick.AddListener(() => ThreeCardGameManager.Hub.TcReBet(_chipIndex, _mySeat != 0));
            transform.Find("BtnClose").GetComponent<Button>().onClick.AddListener(() => MultiGameElement.Close(EGame.ThreeCard));
            _history = transform.Find("History");

            // The jackpot list wakes when it is first shown.
            GameObject chicken = transform.Find("TcChicken").gameObject;
            chicken.SetActive(false);
            _chicken = chicken.AddComponent<TcChickenManager>();
            transform.Find("BtnChicken").GetComponent<Button>().onClick.AddListener(_chicken.Show);

            // Runs last because it writes through the totals, seat texts, stand-up button and
            // history found above.
            ClearWhenClose();
        }

        private void Update()
        {
            // The countdown runs only while a session is known. Mathf.Max stops it at 0, and
            // CeilToInt shows 2.3 seconds as 3.
            if (_session != null && _remain > 0)
            {
                _remain = Mathf.Max(0, _remain - Time.deltaTime);
                _txtTime.text = Mathf.CeilToInt(_remain).ToString();
            }
            // The balance is read every frame, so it follows any account refresh without a push.
            AccountModel account = BDontDestroySingleton<GameManager>.Instance.AccountInfo;
            if (account != null)
            {
                _txtBalance.text = Utils.NumberGroup(account.ZonBalance);
            }
        }

        /// <summary>
        /// Drops what the table shows, as when it closes; joining the room again draws it.
        /// </summary>
        public void ClearWhenClose()
        {
            _session = null;
            _remain = 0;
            _txtSession.text = string.Empty;
            _txtTime.text = string.Empty;
            ClearSession();
            for (int z = 1; z <= Zones; z++)
            {
                _txtTotal[z].text = "0";
            }
            RenderVipPlayer(new List<ThreeCardVipPosition>());
            foreach (Transform item in _history)
            {
                item.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Shows a message for some seconds; kept, it stays until the next one.
        /// </summary>
        public IEnumerator IeShowFlashMess(bool keep, string message, int seconds)
        {
            // Each call takes the next number, so only the latest message's timer may hide the
            // text.
            int flash = ++_flash;
            _txtMessage.text = message;
            _txtMessage.gameObject.SetActive(true);
            // A kept message returns at once and is never hidden by this call. It stays until a
            // later timed message hides it after that message's own seconds.
            if (keep)
            {
                yield break;
            }
            yield return new WaitForSeconds(seconds);
            // this is checked because the object may be destroyed during the wait. Example:
            // message A for 3 s at time 0 gets flash 1, and message B at time 1 gets 2. A's wait
            // ends with 1 != 2, so B stays shown until time 4.
            if (this && flash == _flash)
            {
                _txtMessage.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// The text of an answer that is not a success.
        /// </summary>
        public string ConvertError(long code)
        {
            // Known codes give fixed texts. Any other code, such as -999, gives a generic text
            // followed by the number.
            switch (code)
            {
                case -2: return "Bạn cần đăng nhập để chơi";
                case -102: return "Số dư không đủ";
                case -103: return "Mức cược không hợp lệ";
                case -105: return "Hết thời gian đặt cược";
                case -106: return "Vị trí đã có người ngồi";
                case -107: return "Bạn đã ngồi ở vị trí khác";
                case -108: return "Bạn chưa ngồi vị trí vi pheo";
                case -110: return "Cược chưa hoàn tất đã được trả lại";
                case -111: return "Không có cược để đặt lại";
                default: return "Lỗi " + code;
            }
        }

        /// <summary>
        /// A new session clears the last one's cards and bets.
        /// </summary>
        public void UpdateSession(ThreeCardSession session)
        {
            // Only a different session id clears cards and bets and allows results again. Repeat
            // pushes for the same session only refresh the id and time.
            if (_session == null || _session.GameSessionId != session.GameSessionId)
            {
                ClearSession();
                IsAllowShowResult = true;
            }
            _session = session;
            _txtSession.text = "#" + session.GameSessionId;
            // GameStatus 1 counts down RemainBetting; any other status counts down RemainWaiting.
            _remain = session.GameStatus == 1 ? session.RemainBetting : session.RemainWaiting;
            _txtTime.text = Mathf.CeilToInt(_remain).ToString();
        }

        /// <summary>
        /// The dealt hands: each location's cards and point, and the zones that won.
        /// </summary>
        public void ShowResult(List<ThreeCardResult> results)
        {
            if (!IsAllowShowResult)
            {
                return;
            }
            // Location ids outside 0 to Zones are skipped, since they would fall outside the
            // arrays. The dealer at 0 gets cards and point but no win or jackpot mark.
            foreach (ThreeCardResult r in results.Where(r => r.LocationId >= 0 && r.LocationId <= Zones))
            {
                _txtCards[r.LocationId].text = r.Cards;
                _txtPoint[r.LocationId].text = r.Point.ToString();
                if (r.LocationId > 0)
                {
                    _objWin[r.LocationId].SetActive(r.IsWin == 1);
                    _objJackpot[r.LocationId].SetActive(r.IsJackpot == 1);
                }
            }
        }

        /// <summary>
        /// What the player's own bets paid; the balance is read again.
        /// </summary>
        public void ShowVipResult(List<ThreeCardAccountResult> results)
        {
            // Sums prize and jackpot over all rows. If the sum is 0, the message uses the summed
            // bets instead: bets of 1000 and 10000 with no prize show 11000. The message lasts 3
            // seconds.
            long prize = results.Sum(r => r.PrizeValue + r.JackpotPrizeValue);
            StartCoroutine(IeShowFlashMess(false, prize > 0 ? "Thắng " + Utils.NumberGroup(prize) : "Thua " + Utils.NumberGroup(results.Sum(r => r.BetValue)), 3));
            BDontDestroySingleton<GameManager>.Instance.UpdateAccount();
        }

        /// <summary>
        /// Results at the seats: what each VIP player's bets paid.
        /// </summary>
        public void ShowAccountResult(List<ThreeCardAccountResult> results, bool isVip)
        {
            // Rows are grouped per account, so a player with bets on several zones gets one summed
            // prize. Nothing shows unless isVip is set and the account is in _seatOf, which
            // RenderVipPlayer fills.
            foreach (var player in results.GroupBy(r => (long)r.AccountId))
            {
                int seat;
                if (isVip && _seatOf.TryGetValue(player.Key, out seat))
                {
                    _txtSeatPrize[seat].text = "+" + Utils.NumberGroup(player.Sum(r => r.PrizeValue + r.JackpotPrizeValue));
                }
            }
        }

        /// <summary>
        /// The last sessions, newest first: each location's point, dealer first.
        /// </summary>
        public void ShowGameHistory(List<ThreeCardGameHistory> history)
        {
            // Sorted descending with the default comparer of ThreeCardGameHistory. Only the first
            // HistoryShown entries are drawn, and Item slots beyond the list are hidden.
            List<ThreeCardGameHistory> sorted = history.OrderByDescending(h => h).ToList();
            for (int i = 0; i < HistoryShown; i++)
            {
                Transform item = _history.Find("Item" + i);
                bool shown = i < sorted.Count;
                item.gameObject.SetActive(shown);
                if (shown)
                {
                    // The text is # and the key, then each location's point in location order,
                    // with * after winners. A dealer 7 and zones 5, 9 (won), 3, 8 give 7 5 9* 3 8.
                    item.GetComponent<Text>().text = "#" + sorted[i].Key + " " + string.Join(" ", sorted[i].Value.OrderBy(r => r.LocationId).Select(r => r.IsWin == 1 ? r.Point + "*" : r.Point.ToString()));
                }
            }
        }

        /// <summary>
        /// Each zone's confirmed total, the players online, and whether bets need the finish button.
        /// </summary>
        public void UpdateRoom(ThreeCardRoomInfo room)
        {
            // Locations outside 1 to Zones, the dealer included, are skipped.
            foreach (ThreeCardLocationInfo location in room.Locations.Where(l => l.LocationId >= 1 && l.LocationId <= Zones))
            {
                _txtTotal[location.LocationId].text = Utils.NumberGroup(location.TotalBetValue);
            }
            _txtOnline.text = room.TotalUserOnlines.ToString();
            // The finish button shows only when the room does not confirm bets itself.
            _btnFinish.SetActive(!room.IsAutoConfirm);
        }

        /// <summary>
        /// A player's bets: the player's own on the zones, with what waits for the finish button
        /// in brackets, or a VIP player's at the seat. The player's own bets read the balance again.
        /// </summary>
        public void SetBet(ThreeCardBetData data)
        {
            AccountModel account = BDontDestroySingleton<GameManager>.Instance.AccountInfo;
            // Only the player's own push refreshes the account and the zone bets. The seat total
            // below applies to anyone seated, the player included.
            if (account != null && account.AccountID == data.AccountId)
            {
                BDontDestroySingleton<GameManager>.Instance.UpdateAccount();
                foreach (ThreeCardBetDataInfo info in data.BetInfo.Where(i => i.LocationId >= 1 && i.LocationId <= Zones))
                {
                    // A pending new bet is appended in brackets with a plus after the grouped
                    // total, for example total 20000 with 10000 new; with no new bet only the
                    // total shows.
                    _txtMyBet[info.LocationId].text = Utils.NumberGroup(info.TotalBetValue)
                        + (info.TotalNewBet > 0 ? " (+" + Utils.NumberGroup(info.TotalNewBet) + ")" : string.Empty);
                }
            }
            if (data.VipPosition >= 1 && data.VipPosition <= Seats)
            {
                // The seat shows the sum over every zone in this push, so 1000 and 10000 give
                // 11000.
                _txtSeatBet[data.VipPosition].text = Utils.NumberGroup(data.BetInfo.Sum(i => i.TotalBetValue));
            }
        }

        /// <summary>
        /// Who sits in the VIP seats; the stand-up button shows while the player sits.
        /// </summary>
        public void RenderVipPlayer(List<ThreeCardVipPosition> positions)
        {
            AccountModel account = BDontDestroySingleton<GameManager>.Instance.AccountInfo;
            // The map and own seat are rebuilt from scratch each time, so a player missing from
            // positions loses the seat.
            _seatOf.Clear();
            _mySeat = 0;
            for (int s = 1; s <= Seats; s++)
            {
                // If two entries share a position, the first one is used; empty seats also clear
                // their bet and prize.
                ThreeCardVipPosition p = positions.FirstOrDefault(x => x.Position == s);
                _txtSeatName[s].text = p == null ? string.Empty : p.Nickname;
                if (p == null)
                {
                    _txtSeatBet[s].text = string.Empty;
                    _txtSeatPrize[s].text = string.Empty;
                    continue;
                }
                _seatOf[p.AccountId] = s;
                // With no account loaded, _mySeat stays 0 and the stand-up button is hidden.
                if (account != null && account.AccountID == p.AccountId)
                {
                    _mySeat = s;
                }
            }
            _btnStandUp.SetActive(_mySeat != 0);
        }

        public void UpdateJackpot(JackpotData jackpot)
        {
            _txtJackpot.text = Utils.NumberGroup(jackpot.JackpotFund);
        }

        /// <summary>
        /// Back to standing: no seat of the player's.
        /// </summary>
        public void SetToFirstValue()
        {
            // Clears only that seat's texts; _seatOf keeps its entry until the next
            // RenderVipPlayer.
            if (_mySeat != 0)
            {
                _txtSeatName[_mySeat].text = string.Empty;
                _txtSeatBet[_mySeat].text = string.Empty;
                _txtSeatPrize[_mySeat].text = string.Empty;
            }
            _mySeat = 0;
            _btnStandUp.SetActive(false);
        }

        /// <summary>
        /// Per-session reset of cards, points, own bets, win marks, and seat bets and prizes. Seat
        /// names and zone totals wait for their own pushes.
        /// </summary>
        private void ClearSession()
        {
            for (int z = 0; z <= Zones; z++)
            {
                _txtCards[z].text = string.Empty;
                _txtPoint[z].text = string.Empty;
                if (z > 0)
                {
                    _txtMyBet[z].text = "0";
                    _objWin[z].SetActive(false);
                    _objJackpot[z].SetActive(false);
                }
            }
            for (int s = 1; s <= Seats; s++)
            {
                _txtSeatBet[s].text = string.Empty;
                _txtSeatPrize[s].text = string.Empty;
            }
        }

        private void ChooseChip(int index)
        {
            _chipIndex = index;
            // index must lie within ChipValues; the callers here pass only 0 to ChipValues.Length
            // - 1.
            _txtChip.text = Utils.NumberGroup(ChipValues[index]);
        }
    }
}
