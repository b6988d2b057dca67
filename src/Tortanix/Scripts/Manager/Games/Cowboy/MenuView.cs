/*
 * Builds the slot's control bar. Awake looks up each button and label by child name and wires
 * every click: to the controller, to the guide view, to the statistics manager, or, for spin only,
 * to the static OnStartSpin event, so whoever subscribes starts the spin itself. After that the
 * bar only reacts to calls. Callers push state into it through the label and button setters, which
 * touch only the buttons they name. A complete state therefore comes from pairing a group setter
 * such as SetButtonSpinning with single ones such as SetBtnStopSpin.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Tortanix.Scripts.Manager.Games.Cowboy
{
    /// <summary>
    /// The bar under the reels: spin, stop, auto, double-up and bet buttons, the guide, history and
    /// statistics buttons, and the session, win, total bet and money labels. A button's state is
    /// set as (interactable, shown).
    /// </summary>
    public class MenuView : CowboyBehaviour
    {
        /// <summary>
        /// Static, so one subscription serves every MenuView and a subscriber needs no reference to
        /// the bar. With no subscriber, a click on spin does nothing.
        /// </summary>
        public delegate void EventStartSpin();
        public static event EventStartSpin OnStartSpin;

        private Button _btnSpin;
        private Button _btnStopSpin;
        private Button _btnAuto;
        private Button _btnStopAuto;
        private Button _btnX2;
        private Button _btnChangeBet;
        private Text _txtSession;
        private Text _txtWin;
        private Text _txtTotalBet;
        private Text _txtAutoNumber;
        private GameObject _iconZon;
        private GameObject _iconZeni;

        private void Awake()
        {
            _btnSpin = transform.Find("BtnSpin").GetComponent<Button>();
            _btnStopSpin = transform.Find("BtnStopSpin").GetComponent<Button>();
            _btnAuto = transform.Find("BtnAuto").GetComponent<Button>();
            _btnStopAuto = transform.Find("BtnStopAuto").GetComponent<Button>();
            _txtAutoNumber = _btnStopAuto.transform.Find("TxtAutoNumber").GetComponent<Text>();
            _btnX2 = transform.Find("BtnX2").GetComponent<Button>();
            _btnChangeBet = transform.Find("BtnChangeBet").GetComponent<Button>();
            _txtSession = transform.Find("TxtSession").GetComponent<Text>();
            _txtWin = transform.Find("TxtWin").GetComponent<Text>();
            _txtTotalBet = transform.Find("TxtTotalBet").GetComponent<Text>();
            _iconZon = transform.Find("IconZon").gameObject;
            _iconZeni = transform.Find("IconZeni").gameObject;

            _btnSpin.onClick.AddListener(OnClickSpin);
            _btnStopSpin.onClick.AddListener(OnClickStopSpin);
            _btnAuto.onClick.AddListener(() => Controller.AutoController.Show());
            _btnStopAuto.onClick.AddListener(() => Controller.StopAutoSpin());
            _btnX2.onClick.AddListener(() => Controller.StartX2());
            _btnChangeBet.onClick.AddListener(() => Controller.ShowChangeBet());
            transform.Find("BtnGuide").GetComponent<Button>().onClick.AddListener(() => View.GuideView.Show());
            transform.Find("BtnHistory").GetComponent<Button>().onClick.AddListener(() => StatisticManager.Instance.GetHistory(1));
            transform.Find("BtnStatistic").GetComponent<Button>().onClick.AddListener(() => StatisticManager.Instance.GetStatistic(1, 1));

            // The stop buttons start hidden and double-up starts disabled, so before any setter
            // runs the bar offers no stop and no double-up.
            _btnStopSpin.gameObject.SetActive(false);
            _btnStopAuto.gameObject.SetActive(false);
            SetBtnX2(false);
        }

        public void Show()
        {
            gameObject.SetActive(true);
        }

        private void OnClickSpin()
        {
            if (OnStartSpin != null)
            {
                OnStartSpin();
            }
        }

        /// <summary>
        /// Stops the reels at once on the symbols already received.
        /// </summary>
        private void OnClickStopSpin()
        {
            View.NormalView.SpinView.StopSpin();
        }

        #region Labels

        public void SetUISession(string session)
        {
            _txtSession.text = session;
        }

        public void SetUIWinValue(long value)
        {
            _txtWin.text = Utils.NumberGroup(value);
        }

        public void SetUITotalBet(long value)
        {
            _txtTotalBet.text = Utils.NumberGroup(value);
        }

        public void SetUIAutoNumber(int number)
        {
            _txtAutoNumber.text = number.ToString();
        }

        /// <summary>
        /// Money type 1 shows the Zon icon, 0 the Zeni icon.
        /// </summary>
        public void SetUIIconMoney(int moneyType)
        {
            // Only 1 counts as Zon. Any other value, 0 or otherwise, shows the Zeni icon, and
            // exactly one of the two icons is active after each call.
            _iconZon.SetActive(moneyType == 1);
            _iconZeni.SetActive(moneyType != 1);
        }

        #endregion

        #region Buttons

        public void SetBtnSpin(bool interactable, bool active)
        {
            SetButton(_btnSpin, interactable, active);
        }

        public void SetBtnStopSpin(bool interactable, bool active)
        {
            SetButton(_btnStopSpin, interactable, active);
        }

        public void SetBtnStopAuto(bool interactable, bool active)
        {
            SetButton(_btnStopAuto, interactable, active);
        }

        /// <summary>
        /// Unlike the other button setters, this changes only interactable, and this class never
        /// hides the double-up button.
        /// </summary>
        public void SetBtnX2(bool interactable)
        {
            _btnX2.interactable = interactable;
        }

        public void SetBtnChangeBet(bool interactable)
        {
            _btnChangeBet.interactable = interactable;
        }

        public void SetButtonSpinning()
        {
            // Only interactable is cleared and spin stays shown, so showing the stop button in its
            // place needs a separate SetBtnStopSpin call.
            _btnSpin.interactable = false;
            _btnAuto.interactable = false;
            _btnChangeBet.interactable = false;
            _btnX2.interactable = false;
        }

        public void SetButtonSpinDone()
        {
            // Spin is made visible again, but the stop button is not hidden here. Double-up is
            // left as it was, off after SetButtonSpinning, so it comes back only when a caller
            // passes true to SetBtnX2.
            SetButton(_btnSpin, true, true);
            _btnAuto.interactable = true;
            _btnChangeBet.interactable = true;
        }

        /// <summary>
        /// During a bonus round or free spins the player cannot spin, bet, auto-spin or double.
        /// </summary>
        public void SetButtonInBonusFree()
        {
            // Touches the same four buttons as SetButtonSpinning. The stop and stop-auto buttons
            // are not changed, so they keep whatever state they had.
            _btnSpin.interactable = false;
            _btnAuto.interactable = false;
            _btnChangeBet.interactable = false;
            _btnX2.interactable = false;
        }

        private static void SetButton(Button button, bool interactable, bool active)
        {
            // Both values are set on every call, so a hidden button keeps the interactable value
            // it was given and has it when shown again.
            button.interactable = interactable;
            button.gameObject.SetActive(active);
        }

        #endregion
    }
}
