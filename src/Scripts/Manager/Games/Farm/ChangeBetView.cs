/*
 * Lets the player pick the lines and the room, then leave for real or trial play. Init wires the
 * buttons once. InitInfo stores the lines and the room and redraws the two labels. The up and down
 * buttons go through SetLines or SetRoom, which in real play clamp the value, tell the controller
 * and redraw. Choosing Zon, Zeni or Trial hands off to the controller and closes the popup.
 */
using UnityEngine;
using UnityEngine.UI;
using Tortanix.Scripts.Models.Games.Farm;

namespace Tortanix.Scripts.Manager.Games.Farm
{
    /// <summary>
    /// The bet popup: the lines (1 to 25) and the room, whose line bet is one of RoomBets; Zon and
    /// Zeni play for real with that money, Trial plays the trial.
    /// </summary>
    public class ChangeBetView : FarmBehaviour
    {
        public const int MaxLines = 25;

        /// <summary>
        /// The line bet of rooms 1 to 5.
        /// </summary>
        private readonly long[] _roomBets = { 100, 1000, 5000, 10000, 20000 };

        private Text _txtLine;
        private Text _txtBet;
        /// <summary>
        /// These are the values last stored by InitInfo, and each up or down click adds one to them
        /// or takes one from them.
        /// </summary>
        private int _lines;
        private int _room;

        public void Init()
        {
            _txtLine = transform.Find("TxtLine").GetComponent<Text>();
            _txtBet = transform.Find("TxtBet").GetComponent<Text>();
            transform.Find("BtnLineUp").GetComponent<Button>().onClick.AddListener(() => SetLines(_lines + 1));
            transform.Find("BtnLineDown").GetComponent<Button>().onClick.AddListener(() => SetLines(_lines - 1));
            transform.Find("BtnBetUp").GetComponent<Button>().onClick.AddListener(() => SetRoom(_room + 1));
            transform.Find("BtnBetDown").GetComponent<Button>().onClick.AddListener(() => SetRoom(_room - 1));
            transform.Find("BtnZon").GetComponent<Button>().onClick.AddListener(() => OnPlayReal(true));
            transform.Find("BtnZeni").GetComponent<Button>().onClick.AddListener(() => OnPlayReal(false));
            transform.Find("BtnTrial").GetComponent<Button>().onClick.AddListener(OnPlayTrial);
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

        public void InitInfo(int lines, int roomId, int moneyType)
        {
            _lines = lines;
            _room = roomId;
            _txtLine.text = lines.ToString();
            // The room id is clamped to 1..5 before one is taken off for the array index, so room
            // 0 shows 100 and room 9 shows 20000, while _room keeps the unclamped id.
            _txtBet.text = Utils.NumberGroup(_roomBets[Mathf.Clamp(roomId, 1, _roomBets.Length) - 1]);
        }

        /// <summary>
        /// Trial play keeps its fixed bet, so the lines change only in real play.
        /// </summary>
        private void SetLines(int lines)
        {
            if (!Controller.IsPlayReal)
            {
                return;
            }
            // At 25 lines the up button asks for 26, which is clamped back to 25. The controller
            // gets the line count before SetTotalBet is called, and the labels are redrawn last.
            _lines = Mathf.Clamp(lines, 1, MaxLines);
            Controller.ChangeLineData(_lines);
            Controller.SetTotalBet();
            InitInfo(_lines, _room, Model.MoneyType);
        }

        private void SetRoom(int room)
        {
            if (!Controller.IsPlayReal)
            {
                return;
            }
            room = Mathf.Clamp(room, 1, _roomBets.Length);
            // A click past either end clamps back to the current room, so no ChangeBet is sent for
            // it.
            if (room != _room)
            {
                Controller.ChangeBet(room);
                InitInfo(_lines, room, Model.MoneyType);
            }
        }

        private void OnPlayReal(bool isZon)
        {
            Controller.PlayReal(isZon);
            Hide();
        }

        private void OnPlayTrial()
        {
            Controller.PlayTrial();
            Hide();
        }
    }
}
