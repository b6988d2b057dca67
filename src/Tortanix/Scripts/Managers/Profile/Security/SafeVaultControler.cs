/*
 * Drives a safe-vault panel with a Zon section and a Zeni section, each holding a block form and
 * an unblock form chosen by a pair of toggles. InitComponent finds the sections, toggles and
 * balance labels by child name and adds a BlockBalanceContent and an UnBlockBalanceContent to each
 * form, set up with its TypeBlock. Show activates the panel, hides the Zeni section when the
 * domain config has no Zeni guide link, resets both sections to their default form and requests
 * the account stock, whose callback fills the four balance labels. GetCaptcha fetches one captcha
 * texture and hands it to both block forms.
 */
using System;
using Assets.Scripts.Managers.Profile.Security;
using UnityEngine;
using UnityEngine.UI;

namespace Tortanix.Scripts.Managers.Profile.Security
{
    public class SafeVaultControler : MonoBehaviour
    {
        private RectTransform _rectSafeVault;
        private Transform _transZonSafeVault;
        private Transform _transZeniSafeVault;
        private Toggle _toggleBlockZon;
        private Toggle _toggleUnBlockZon;
        private Toggle _toggleBlockZeni;
        private Toggle _toggleUnBlockZeni;
        private BlockBalanceContent _blockZonContent;
        private BlockBalanceContent _blockZeniContent;
        private UnBlockBalanceContent _unBlockZonContent;
        private UnBlockBalanceContent _unBlockZeniContent;

        private Text _txtZon;
        private Text _txtZonStock;
        private Text _txtZeni;
        private Text _txtZeniStock;

        /// <summary>
        /// True only from a Show that found LinkZeniGuide empty until the next Hide clears it;
        /// HandSafeVaultContent reads it to size the panel.
        /// </summary>
        private bool _disableZeni;

        void Awake()
        {
            InitComponent();
            RegisterForEvent();
        }
        
        private void InitComponent()
        {
            _rectSafeVault = transform.Find("rtSafeVault").GetComponent<RectTransform>();
            _transZonSafeVault = _rectSafeVault.Find("ZonSafeVault_Desc");
            _transZeniSafeVault = _rectSafeVault.Find("ZeniSafeVault_Desc");

            _toggleBlockZon = _transZonSafeVault.Find("Block_Zon").GetComponent<Toggle>();
            _toggleUnBlockZon = _transZonSafeVault.Find("UnBlock_Zon").GetComponent<Toggle>();
            // The Zeni toggles use the same child names as the Zon ones, but they are looked up
            // inside the Zeni section.
            _toggleBlockZeni = _transZeniSafeVault.Find("Block_Zon").GetComponent<Toggle>();
            _toggleUnBlockZeni = _transZeniSafeVault.Find("UnBlock_Zon").GetComponent<Toggle>();

            _blockZonContent = _transZonSafeVault.Find("frmZon_Block").gameObject.AddComponent<BlockBalanceContent>().Init(TypeBlock.Zon);
            _unBlockZonContent = _transZonSafeVault.Find("frmZon_UnBlock").gameObject.AddComponent<UnBlockBalanceContent>().Init(TypeBlock.Zon);
            _blockZeniContent = _transZeniSafeVault.Find("frmZeni_Block").gameObject.AddComponent<BlockBalanceContent>().Init(TypeBlock.Zeni);
            _unBlockZeniContent = _transZeniSafeVault.Find("frmZeni_UnBlock").gameObject.AddComponent<UnBlockBalanceContent>().Init(TypeBlock.Zeni);

            _txtZon = _transZonSafeVault.Find("Zon_Balance").GetComponent<Text>();
            _txtZonStock = _transZonSafeVault.Find("ZonSafeVault_SafeStock").GetComponent<Text>();
            _txtZeni = _transZeniSafeVault.Find("Zeni_Balance").GetComponent<Text>();
            _txtZeniStock = _transZeniSafeVault.Find("ZeniSafeVault_SafeStock").GetComponent<Text>();
        }
        
        private void RegisterForEvent()
        {
            // Only the block toggles get listeners, so changing an unblock toggle switches no form
            // here.
            _toggleBlockZon.onValueChanged.AddListener(onBlockZonClick);
            _toggleBlockZeni.onValueChanged.AddListener(onBlockZeniClick);
        }
        
        public void Show(SecurityManager panel)
        {
            if (gameObject != null)
            {
                Debug.Log("SafeVault Show");
                gameObject.SetActive(true);
                // ShowDefault runs here and again at the end of HandSafeVaultContent, after the
                // Zeni section's visibility has been set.
                ShowDefault();
                if (string.IsNullOrEmpty(GameManager.GameConfig.DomainConfig.LinkZeniGuide))
                {
                    _disableZeni = true;
                }
                HandSafeVaultContent();
                GameManager.Instance.Connector.GetAccountStock(UpdateInfo);
            }

        }

        private void HandSafeVaultContent()
        {
            if (_disableZeni)
            {
                // With Zeni hidden, the panel height drops from 1210 to 600 and the width stays
                // 510.
                _rectSafeVault.sizeDelta = new Vector2(510, 600);
                _transZeniSafeVault.gameObject.SetActive(false);
            }
            else
            {
                _rectSafeVault.sizeDelta = new Vector2(510, 1210);
                _transZeniSafeVault.gameObject.SetActive(true);
            }

            ShowDefault();
        }

        private void ShowDefault()
        {
            try
            {
                // Setting isOn fires a toggle's listeners only when the value changes, so the
                // explicit calls with false below make each section show its block form even if
                // the block toggles were already off.
                _toggleUnBlockZon.isOn = true;
                _toggleBlockZon.isOn = false;
                _toggleUnBlockZeni.isOn = true;
                _toggleBlockZeni.isOn = false;

                onBlockZonClick(false);
                onBlockZeniClick(false);

                // Moves the panel's world position to the origin; any exception in this reset is
                // logged and swallowed, so the rest of Show still runs.
                _rectSafeVault.position = Vector3.zero;
            }catch (Exception e)
            {
                Debug.Log("Showdefault: " + e);
            }
        }

        public void Hide()
        {
            if (gameObject != null)
            {
                _disableZeni = false;
                gameObject.SetActive(false);
            }
        }

        private void onBlockZonClick(bool isOn)
        {
            onZonBlockToggle(isOn);
        }

        private void onBlockZeniClick(bool isOn)
        {
            onZeniBlockToggle(isOn);
        }

        private void HideZonBlock()
        {
            _blockZonContent.Hide();
            _unBlockZonContent.Hide();
        }

        /// <summary>
        /// Hides both forms of the Zon section, then shows one of them: true shows the unblock form
        /// and false shows the block form, and either form is passed this controller.
        /// </summary>
        private void onZonBlockToggle(bool isBlock)
        {
            HideZonBlock();
            if (isBlock)
            {
                _unBlockZonContent.Show(this);
            }
            else
            {
                _blockZonContent.Show(this);
            }
        }
        private void HideZeniBlock()
        {
            _blockZeniContent.Hide();
            _unBlockZeniContent.Hide();
        }

        private void onZeniBlockToggle(bool isBlock)
        {
            HideZeniBlock();
            if (isBlock)
            {
                _unBlockZeniContent.Show(this);
            }
            else
            {
                _blockZeniContent.Show(this);
            }
        }
        /// <summary>
        /// Callback for GetAccountStock; each of the four balance and stock values is passed
        /// through Utils.NumberGroup before it goes into its label.
        /// </summary>
        public void UpdateInfo(Tortanix.Scripts.Models.Shop.ZonStockBalance info)
        {
            Debug.Log( "UpdateInfo");
            _txtZon.text = Utils.NumberGroup(info.ZonBalance);
            _txtZonStock.text = Utils.NumberGroup(info.ZonStock);
            _txtZeni.text = Utils.NumberGroup(info.ZeniBalance);
            _txtZeniStock.text = Utils.NumberGroup(info.ZeniStock);
        }

        public void GetCaptcha()
        {
            GameManager.Instance.Connector.GetCaptcha(Tortanix.Scripts.Enums.ECaptchaType.ProfileCaptcha, UpdateCaptcha, null);
        }

        /// <summary>
        /// The same texture goes to both block forms; this method gives none to the unblock forms.
        /// </summary>
        private void UpdateCaptcha(Texture2D text)
        {
            _blockZonContent.InitCaptcha(text);
            _blockZeniContent.InitCaptcha(text);
        }
    }
}
