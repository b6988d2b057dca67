/*
 * Controls the bar under the reels. Awake finds every child by name and wires the clicks: spin
 * raises the static OnStartSpin event for whoever handles spins, while stop, auto, stop-auto, x2,
 * bet and guide call View or Controller directly. Awake also sets the starting state, with the
 * stop buttons and the server-auto icon hidden and x2 not interactable. Other classes then drive
 * the bar through the label setters, the single-button setters and the grouped states for
 * spinning, spin done and bonus or free play. Because OnStartSpin is static, its subscribers must
 * remove their own handlers.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Tortanix.Scripts.Manager.Games.VQZ
{
    /// <summary>
    /// The bar under the reels: spin, stop, auto, stop-auto, x2, bet and guide buttons, and the
    /// session, win, total bet, money and server-auto labels. A button's state is set as
    /// (interactable, shown).
    /// </summary>
    public class MenuView : VQZBehaviour
    {
        public delegate void EventStartSpin();
        /// <summary>
        /// Static, so any subscriber hears a spin click from whichever MenuView raised it; with no
        /// subscriber, a click does nothing.
        /// </summary>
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
        private GameObject _iconAutoServer;

        private void Awake()
        {
            _btnSpin = transform.Find("BtnSpin").GetComponent<Button>();
            _btnStopSpin = transform.Find("BtnStopSpin").GetComponent<Button>();
            _btnAuto = transform.Find("BtnAuto").GetComponent<Button>();
            _btnStopAuto = transform.Find("BtnStopAuto").GetComponent<Button>();
            // The auto count label is a child of the stop-auto button, so it shows only while that
            // button is active.
            _txtAutoNumber = _btnStopAuto.transform.Find("TxtAutoNumber").GetComponent<Text>();
            _btnX2 = transform.Find("BtnX2").GetComponent<Button>();
            _btnChangeBet = transform.Find("BtnChangeBet").GetComponent<Button>();
            _txtSession = transform.Find("TxtSession").GetComponent<Text>();
            _txtWin = transform.Find("TxtWin").GetComponent<Text>();
            _txtTotalBet = transform.Find("TxtTotalBet").GetComponent<Text>();
            _iconZon = transform.Find("IconZon").gameObject;
            _iconZeni = transform.Find("IconZeni").gameObject;
            _iconAutoServer = transform.Find("IconAutoServer").gameObject;

            _btnSpin.onClick.AddListener(OnClickSpin);
            // Stop-spin goes straight to the spin view, while stop-auto goes through
            // Controller.StopAutoSpin.
            _btnStopSpin.onClick.AddListener(() => View.NormalView.SpinView.StopSpin());
            _btnAuto.onClick.AddListener(() => Controller.AutoController.Show());
            _btnStopAuto.onClick.AddListener(() => Controller.StopAutoSpin());
            _btnX2.onClick.AddListener(() => Controller.StartX2());
            _btnChangeBet.onClick.AddListener(() => Controller.ShowChangeBet());
            transform.Find("BtnGuide").GetComponent<Button>().onClick.AddListener(() => View.GuideView.Show());

            _btnStopSpin.gameObject.SetActive(false);
            _btnStopAuto.gameObject.SetActive(false);
            _iconAutoServer.SetActive(false);
            // x2 starts disabled; callers enable it later, as BonusController.StopGame does with
            // Controller.CanPlayX2.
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
            _iconZon.SetActive(moneyType == 1);
            // Any value other than 1 shows the Zeni icon, not only 0.
            _iconZeni.SetActive(moneyType != 1);
        }

        /// <summary>
        /// Marks that the spins come from the server's auto spin.
        /// </summary>
        public void SetUIIconAutoServer(bool isAutoServer)
        {
            _iconAutoServer.SetActive(isAutoServer);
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
        /// The x2 and bet setters change only interactability and never hide the button, unlike
        /// SetButton.
        /// </summary>
        public void SetBtnX2(bool interactable)
        {
            _btnX2.interactable = interactable;
        }

        public void SetBtnChangeBet(bool interactable)
        {
            _btnChangeBet.interactable = interactable;
        }

        /// <summary>
        /// Disables the four buttons but leaves the stop-spin button alone; its visibility is set
        /// through SetBtnStopSpin.
        /// </summary>
        public void SetButtonSpinning()
        {
            _btnSpin.interactable = false;
            _btnAuto.interactable = false;
            _btnChangeBet.interactable = false;
            _btnX2.interactable = false;
        }

        /// <summary>
        /// The spin is over: the player may spin, auto-spin and change the bet again; the stop
        /// button goes.
        /// </summary>
        public void SetButtonSpinDone()
        {
            // x2 is not re-enabled here; it keeps its last state until a caller sets it with
            // SetBtnX2.
            SetButton(_btnSpin, true, true);
            SetButton(_btnStopSpin, false, false);
            _btnAuto.interactable = true;
            _btnChangeBet.interactable = true;
        }

        /// <summary>
        /// During a bonus round or free spins the player cannot spin, bet, auto-spin or double.
        /// </summary>
        public void SetButtonInBonusFree()
        {
            // Same four buttons as SetButtonSpinning, disabled the same way.
            _btnSpin.interactable = false;
            _btnAuto.interactable = false;
            _btnChangeBet.interactable = false;
            _btnX2.interactable = false;
        }

        /// <summary>
        /// A hidden button keeps the interactable state given here for when it is shown again.
        /// </summary>
        private static void SetButton(Button button, bool interactable, bool active)
        {
            button.interactable = interactable;
            button.gameObject.SetActive(active);
        }

        #endregion
    }
}
