/*
 * A panel that starts automatic spins in two ways. The quick-pick buttons pass a fixed spin count
 * to StartAutoSpin, which hands it to Controller and closes the panel. The sixth button instead
 * opens a settings page with a spin-count dropdown, a stop-on-jackpot toggle and two balance
 * limits. OnClickStartAutoSpin turns those settings into a condition list in _autoServerConfig and
 * passes it to AutoController.StartAutoServer. Init must run before Show or Hide, because every
 * child reference is looked up by path there, and OnSettingButtonClick must run before a server
 * start because it stores the balance and table values that the start uses.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using Tortanix.Scripts.Models.Games.Cowboy;

namespace Tortanix.Scripts.Manager.Games.Cowboy
{
    public class AutoSpinView : CowboyBehaviour
    {

        #region Fields

        /// <summary>
        /// Child objects cached by Init; each is null until Init runs.
        /// </summary>
        private GameObject _autoContainer;
        private GameObject _autoSettingContainer;
        private Button _autoSettingButton;
        private Button _segmentButton1;
        private Button _segmentButton2;
        private Button _segmentButton3;
        private Button _segmentButton4;
        private Button _segmentButton5;
        private Button _segmentButton6;
        private Toggle _gotoBonusToggle;
        private InputField _balanceUpToInputField;
        private InputField _balanceDownToInputField;
        private Button _segmentSettingButton;
        private Text _segmentSettingText;
        private GameObject _segmentContainer;
        private Button _segmentBtn1;
        private Button _segmentBtn2;
        private Button _segmentBtn3;
        private Button _segmentBtn4;
        private Button _segmentBtn5;
        private Button _segmentBtn6;
        private Button _closeButton;

        /// <summary>
        /// The spin count chosen in the dropdown; the starting 2000 is replaced with 5000 each time
        /// the settings page opens.
        /// </summary>
        private int _segmentValue = 2000;
        /// <summary>
        /// Balance in the current money type, saved when the settings page opens; both balance
        /// limits are checked against this value.
        /// </summary>
        private long _checkBalance;
        /// <summary>
        /// Filled only as the out target of long.TryParse during validation.
        /// </summary>
        private long _balanceUpTo;
        private long _balanceDownTo;
        /// <summary>
        /// Mirrors the toggle, updated through its value-changed listener.
        /// </summary>
        private bool _isGotoBonus;

        /// <summary>
        /// One config object kept across presses: Lines, RoomId and MoneyType are set when settings
        /// open, and List is rebuilt on each start.
        /// </summary>
        private AutoServerConfig _autoServerConfig = new AutoServerConfig();

        #endregion

        #region Init

        /// <summary>
        /// Looks up children by path with Transform.Find; if a name is missing, Find returns null
        /// and the next member access throws NullReferenceException.
        /// </summary>
        public void Init()
        {
            _autoContainer = transform.Find("Auto Spin").gameObject;
            _autoSettingContainer = transform.Find("Auto Setting").gameObject;
            _autoSettingButton = _autoSettingContainer.transform.Find("autoSpinButton").GetComponent<Button>();
            _closeButton = transform.Find("Close/close").GetComponent<Button>();
            _segmentButton1 = _autoContainer.transform.Find("Btn1").GetComponent<Button>();
            _segmentButton2 = _autoContainer.transform.Find("Btn2").GetComponent<Button>();
            _segmentButton3 = _autoContainer.transform.Find("Btn3").GetComponent<Button>();
            _segmentButton4 = _autoContainer.transform.Find("Btn4").GetComponent<Button>();
            _segmentButton5 = _autoContainer.transform.Find("Btn5").GetComponent<Button>();
            _segmentButton6 = _autoContainer.transform.Find("Btn6").GetComponent<Button>();
            _gotoBonusToggle = _autoSettingContainer.transform.Find("gotoBonus").GetComponent<Toggle>();
            _balanceUpToInputField = _autoSettingContainer.transform.Find("inputBalanceUpTo").GetComponent<InputField>();
            _balanceDownToInputField = _autoSettingContainer.transform.Find("inputBalanceDownTo").GetComponent<InputField>();
            _segmentSettingButton = _autoSettingContainer.transform.Find("dropdown").GetComponent<Button>();
            _segmentSettingText = _segmentSettingButton.transform.Find("Text").GetComponent<Text>();
            _segmentContainer = _autoSettingContainer.transform.Find("dropdownList").gameObject;
            _segmentBtn1 = _segmentContainer.transform.Find("itemSpin50").GetComponent<Button>();
            _segmentBtn2 = _segmentContainer.transform.Find("itemSpin100").GetComponent<Button>();
            _segmentBtn3 = _segmentContainer.transform.Find("itemSpin500").GetComponent<Button>();
            _segmentBtn4 = _segmentContainer.transform.Find("itemSpin1000").GetComponent<Button>();
            _segmentBtn5 = _segmentContainer.transform.Find("itemSpin2000").GetComponent<Button>();
            _segmentBtn6 = _segmentContainer.transform.Find("itemSpin5000").GetComponent<Button>();

            // The button inside the settings page starts the server-driven run, not a quick spin.
            _autoSettingButton.onClick.AddListener(OnClickStartAutoSpin);

            _segmentButton1.onClick.AddListener(OnClickSegment01);
            _segmentButton2.onClick.AddListener(OnClickSegment02);
            _segmentButton3.onClick.AddListener(OnClickSegment03);
            _segmentButton4.onClick.AddListener(OnClickSegment04);
            _segmentButton5.onClick.AddListener(OnClickSegment05);
            // The sixth quick-pick button opens the settings page instead of starting spins.
            _segmentButton6.onClick.AddListener(OnSettingButtonClick);

            _segmentBtn1.onClick.AddListener(OnClickSegment_01);
            _segmentBtn2.onClick.AddListener(OnClickSegment_02);
            _segmentBtn3.onClick.AddListener(OnClickSegment_03);
            _segmentBtn4.onClick.AddListener(OnClickSegment_04);
            _segmentBtn5.onClick.AddListener(OnClickSegment_05);
            _segmentBtn6.onClick.AddListener(OnClickSegment_06);

            _segmentSettingButton.onClick.AddListener(OnClickDropdown);

            // Picks the bool overload of OnClickStartAutoSpin, which only copies the toggle state
            // into _isGotoBonus.
            _gotoBonusToggle.onValueChanged.AddListener(OnClickStartAutoSpin);

            _closeButton.onClick.AddListener(OnClickCloseButton);
        }

        #endregion

        #region Show Hide

        /// <summary>
        /// Shows only the quick-pick container; the settings page stays hidden because Hide turned
        /// it off.
        /// </summary>
        public void Show()
        {
            gameObject.SetActive(true);
            _autoContainer.SetActive(true);
        }

        /// <summary>
        /// Turns off both containers so the next Show opens on the quick picks.
        /// </summary>
        public void Hide()
        {
            _autoContainer.SetActive(false);
            _autoSettingContainer.SetActive(false);
            gameObject.SetActive(false);
        }

        #endregion

        /// <summary>
        /// Setting isOn to false raises onValueChanged when the value changes, so _isGotoBonus is
        /// cleared through the listener as well.
        /// </summary>
        private void Reset()
        {
            _gotoBonusToggle.isOn = false;
            _balanceDownToInputField.text = string.Empty;
            _balanceUpToInputField.text = string.Empty;
        }

        #region Method

        /// <summary>
        /// Notifies CowboyManager, passes the count to Controller, then closes the panel.
        /// </summary>
        private void StartAutoSpin(int value)
        {
            BSingleton<CowboyManager>.Instance.PlayAutoSpin();
            Controller.StartAutoSpin(value);
            Hide();
        }

        /// <summary>
        /// The settings page always starts at 5000 spins and sets the dropdown label to match.
        /// </summary>
        private void OnSettingButtonClick()
        {
            _autoSettingContainer.SetActive(true);
            _segmentValue = 5000;
            _segmentSettingText.text = Utils.NumberGroup(_segmentValue);

            // MoneyType 0 selects ZeniBalance; any other value selects ZonBalance.
            _checkBalance = Model.MoneyType == 0 ? Model.ZeniBalance : Model.ZonBalance;
            Reset();

            // Copies the table state as it is when settings open into the config sent later.
            _autoServerConfig.Lines = Model.LineNumber;
            _autoServerConfig.RoomId = Model.RoomId;
            _autoServerConfig.MoneyType = Model.MoneyType;
        }

        private void OnClickDropdown()
        {
            // Toggles the dropdown list open or closed.
            if (_segmentContainer.activeSelf)
                _segmentContainer.SetActive(false);
            else
                _segmentContainer.SetActive(true);
        }

        /// <summary>
        /// Shows the count with digit grouping, closes the list and stores the count for the next
        /// start.
        /// </summary>
        private void OnClickSegment(int value)
        {
            _segmentSettingText.text = Utils.NumberGroup(value);
            _segmentContainer.SetActive(false);
            _segmentValue = value;
        }

        private void OnIsGotoBonusChange()
        {
            _isGotoBonus = _gotoBonusToggle.isOn;
        }

        private void OnClickStartAutoSpin()
        {
            // The spin-count condition is always the first entry.
            var spin = new ConditionModel
            {
                Condition = ECondition.SpinCount,
                Value = _segmentValue
            };
            // The list is rebuilt on each press, so entries left by an earlier early return are dropped.
            _autoServerConfig.List = new List<ConditionModel>();
            _autoServerConfig.List.Add(spin);

            if (_isGotoBonus)
            {
                // The jackpot condition is added without a Value.
                var bonus = new ConditionModel
                {
                    Condition = ECondition.WinJackpot
                };
                _autoServerConfig.List.Add(bonus);
            }

            var balanceStr = string.Empty;
            if (!string.IsNullOrEmpty(_balanceDownToInputField.text))
            {
                // Dots are removed so that grouped input such as "1.500.000" parses as 1500000.
                balanceStr = _balanceDownToInputField.text.Replace(".", string.Empty);
                // The stop-low limit must parse, be at least 0 and be strictly below the saved
                // balance: with a balance of 10000, 9999 passes and 10000 is rejected. On failure
                // the method returns with the panel still open and nothing sent, and the upper
                // limit is never checked.
                if (!long.TryParse(balanceStr, out _balanceDownTo) || long.Parse(balanceStr) < 0 || long.Parse(balanceStr) >= _checkBalance)
                {
                    View.MessageView.ShowMessage("Balance down to is incorrect.", 0, "Notice");
                    return;
                }
                var balanceDown = new ConditionModel
                {
                    Condition = ECondition.BalanceDownTo,
                    Value = long.Parse(balanceStr)
                };
                _autoServerConfig.List.Add(balanceDown);
            }

            balanceStr = string.Empty;
            if (!string.IsNullOrEmpty(_balanceUpToInputField.text))
            {
                balanceStr = _balanceUpToInputField.text.Replace(".", string.Empty);
                // The stop-high limit must be strictly above the saved balance: with 10000, 10001
                // passes and 10000 is rejected.
                if (!long.TryParse(balanceStr, out _balanceUpTo) || long.Parse(balanceStr) < 0 || long.Parse(balanceStr) <= _checkBalance)
                {
                    View.MessageView.ShowMessage("Balance up to is incorrect.", 0, "Notice");
                    return;
                }
                var balanceUp = new ConditionModel
                {
                    Condition = ECondition.BalanceUpTo,
                    Value = long.Parse(balanceStr)
                };
                _autoServerConfig.List.Add(balanceUp);
            }

            // Both flags are set before the config is handed to AutoController.
            Controller.IsAutoServer = true;
            Controller.IsAutoSpin = true;
            Controller.AutoController.StartAutoServer(_autoServerConfig);
            Hide();
        }

        private void OnClickCloseButton()
        {
            Hide();
        }

        #endregion

        #region OnClick TypeAuto

        /// <summary>
        /// The five quick picks start 10, 50, 100, 1000 and 5000 spins.
        /// </summary>
        private void OnClickSegment01()
        {
            StartAutoSpin(10);
        }

        private void OnClickSegment02()
        {
            StartAutoSpin(50);
        }

        private void OnClickSegment03()
        {
            StartAutoSpin(100);
        }

        private void OnClickSegment04()
        {
            StartAutoSpin(1000);
        }

        private void OnClickSegment05()
        {
            StartAutoSpin(5000);
        }

        /// <summary>
        /// Dropdown items only change the stored count (50 to 5000); the run starts later from the
        /// settings button.
        /// </summary>
        private void OnClickSegment_01()
        {
            OnClickSegment(50);
        }

        private void OnClickSegment_02()
        {
            OnClickSegment(100);
        }

        private void OnClickSegment_03()
        {
            OnClickSegment(500);
        }

        private void OnClickSegment_04()
        {
            OnClickSegment(1000);
        }

        private void OnClickSegment_05()
        {
            OnClickSegment(2000);
        }

        private void OnClickSegment_06()
        {
            OnClickSegment(5000);
        }

        /// <summary>
        /// Overload with the same name as the start handler; only the toggle calls it, and it only
        /// syncs the bonus flag.
        /// </summary>
        private void OnClickStartAutoSpin(bool value)
        {
            OnIsGotoBonusChange();
        }

        #endregion
    }
}
