/*
 * Edits the line bet and the paylines before they are applied. Init wires one toggle per payline
 * and one button per bet, and every toggle or bet change calls SetInfo to refresh the labels.
 * InitInfo loads the joined state and remembers the bet as _joinedBet. OnClickConfirm sends the
 * ticked lines through Controller.ChangeLineData, calls ChangeBet only when the bet differs from
 * _joinedBet, then SetTotalBet, and hides the popup.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Tortanix.Scripts.Manager.Games.VQZ
{
    /// <summary>
    /// The bet popup: the line bet (100, 1000 or 10000, one room each) and the lines played, one
    /// toggle a line. Confirm keeps the lines as LineData and joins the room of the chosen bet
    /// when it changed; with no line ticked, confirm does nothing.
    /// </summary>
    public class ChangeBetView : VQZBehaviour
    {
        public static readonly long[] Bets = { 100, 1000, 10000 };

        /// <summary>
        /// One toggle per payline, found as Lines/Line1 up to Lines/Line20; toggle i stands for
        /// line i + 1.
        /// </summary>
        private readonly Toggle[] _lines = new Toggle[CoreData.MaxLines];
        private Text _txtBet;
        private Text _txtLines;
        private Text _txtTotalBet;
        /// <summary>
        /// _bet is the pending choice shown in the popup; _joinedBet is the bet of the room last
        /// joined, so confirm can tell whether a room change is needed.
        /// </summary>
        private long _bet;
        private long _joinedBet;

        public void Init()
        {
            for (int i = 0; i < _lines.Length; i++)
            {
                _lines[i] = transform.Find("Lines/Line" + (i + 1)).GetComponent<Toggle>();
                // Setting isOn from code fires this too, so SetLines refreshes the labels once for
                // each toggle it flips and once more at its end.
                _lines[i].onValueChanged.AddListener(isOn => SetInfo());
            }
            foreach (long bet in Bets)
            {
                long value = bet;
                transform.Find("Bet" + value).GetComponent<Button>().onClick.AddListener(() =>
                {
                    _bet = value;
                    SetInfo();
                });
            }
            _txtBet = transform.Find("TxtBet").GetComponent<Text>();
            _txtLines = transform.Find("TxtLines").GetComponent<Text>();
            _txtTotalBet = transform.Find("TxtTotalBet").GetComponent<Text>();
            transform.Find("BtnAll").GetComponent<Button>().onClick.AddListener(() => SetLines(Enumerable.Range(1, CoreData.MaxLines)));
            transform.Find("BtnOdd").GetComponent<Button>().onClick.AddListener(() => SetLines(Enumerable.Range(1, CoreData.MaxLines).Where(l => l % 2 == 1)));
            transform.Find("BtnEven").GetComponent<Button>().onClick.AddListener(() => SetLines(Enumerable.Range(1, CoreData.MaxLines).Where(l => l % 2 == 0)));
            transform.Find("BtnConfirm").GetComponent<Button>().onClick.AddListener(OnClickConfirm);
            transform.Find("BtnClose").GetComponent<Button>().onClick.AddListener(Hide);
        }

        public void Show()
        {
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Shows the joined bet and the lines of the LineData.
        /// </summary>
        public void InitInfo(int lineNumber, long betValue, int moneyType, string lineData)
        {
            _bet = betValue;
            _joinedBet = betValue;
            SetLines(CoreData.ParseLineData(lineData));
        }

        private void SetLines(IEnumerable<int> lines)
        {
            // Line numbers outside 1 to MaxLines match no toggle and are ignored; every toggle not
            // in the set is unticked.
            var on = new HashSet<int>(lines);
            for (int i = 0; i < _lines.Length; i++)
            {
                _lines[i].isOn = on.Contains(i + 1);
            }
            SetInfo();
        }

        private List<int> Lines()
        {
            // Lines come back in ascending order, so the LineData sent on confirm is sorted
            // whatever order the player clicked.
            return Enumerable.Range(1, CoreData.MaxLines).Where(l => _lines[l - 1].isOn).ToList();
        }

        public void SetInfo()
        {
            // Returns while the labels are still null, so a toggle change or InitInfo before Init
            // has found them does nothing.
            if (_txtBet == null)
            {
                return;
            }
            int count = Lines().Count;
            _txtBet.text = Utils.NumberGroup(_bet);
            _txtLines.text = count.ToString();
            // Example: 10 lines at a bet of 1000 show a total of 10,000; the product is a long.
            _txtTotalBet.text = Utils.NumberGroup(count * _bet);
        }

        private void OnClickConfirm()
        {
            List<int> lines = Lines();
            // With no line ticked the popup stays open and nothing is sent.
            if (lines.Count == 0)
            {
                return;
            }
            Controller.ChangeLineData(CoreData.ToLineData(lines), lines.Count);
            // _joinedBet is updated before ChangeBet, so pressing confirm again without a new bet
            // does not rejoin.
            if (_bet != _joinedBet)
            {
                _joinedBet = _bet;
                Controller.ChangeBet(_bet, lines.Count);
            }
            Controller.SetTotalBet();
            Hide();
        }
    }
}
