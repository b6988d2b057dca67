/*
 * A Unity panel with three toggle tabs, each showing one of three content objects whose controller
 * components it adds to child objects at startup. Awake runs a one-time setup that finds the
 * children, attaches the controllers, wires the listeners and activates the tabs allowed by config
 * flags. Each time the panel is enabled, the first tab is switched on and content visibility is
 * synced to the toggles. Every toggle change re-syncs all three content objects, and the close
 * button hides the panel, so the next Show starts again on the first tab.
 */
using UnityEngine.UI;
using UnityEngine;

namespace Tortanix.Scripts.Manager.Profile
{
    public class GiftCodeManager : MonoBehaviour
    {
        private Button button;

        private AddGiftCodeControler addGiftCodeControler;

        private ManagerGiftCodeControler managerGiftCodeControler;

        private CreateGiftCodeControler createGiftCodeControler;

        private Toggle tgAddGifCode;

        private Toggle tgManagerGiftCode;

        private Toggle tgCreateGiftCode;

        private Transform trContentGiftCode;

        /// <summary>
        /// Guards InitAwake so that finding children, adding controller components and adding
        /// listeners happen at most once.
        /// </summary>
        private bool isInitialized = false;

        void Awake()
        {
            InitAwake();
        }

        private void InitAwake()
        {
            if (!isInitialized)
            {
                // Must run first, because the listener and activation steps use the fields it
                // assigns.
                InitGetComs();
                InitEventListenr();
                InitActive();
                isInitialized = true;
            }
        }

        void OnEnable()
        {
            // Setting isOn raises onValueChanged only when the value actually changes, so the
            // direct update call below still syncs the content when this tab was already on.
            tgAddGifCode.isOn = true;

            UpdateContentGiftCode();
        }

        public void Show()
        {
            gameObject.SetActive(true);
        }

        void InitGetComs()
        {
            this.button = transform.Find(StringDecryptor.Decrypt(611213042)).GetComponent<Button>();

            this.tgAddGifCode = transform.Find(StringDecryptor.Decrypt(611213005)).GetComponent<Toggle>();
            this.tgManagerGiftCode = transform.Find(StringDecryptor.Decrypt(611213079)).GetComponent<Toggle>();
            this.tgCreateGiftCode = transform.Find(StringDecryptor.Decrypt(611213144)).GetComponent<Toggle>();

            // AddComponent attaches a new controller to each found child, and the content objects
            // are shown or hidden through these references.
            this.addGiftCodeControler = transform.Find(StringDecryptor.Decrypt(611213213)).gameObject.AddComponent<AddGiftCodeControler>();
            this.createGiftCodeControler = transform.Find(StringDecryptor.Decrypt(611213292)).gameObject.AddComponent<CreateGiftCodeControler>();
            this.managerGiftCodeControler = transform.Find(StringDecryptor.Decrypt(611211326)).gameObject.AddComponent<ManagerGiftCodeControler>();
        }

        void InitEventListenr()
        {
            button.onClick.AddListener(OnClickCloseButton);
            tgAddGifCode.onValueChanged.AddListener(OnTabAddGiftCodeChange);
            tgManagerGiftCode.onValueChanged.AddListener(OnTabManagerGiftCodeChange);
            tgCreateGiftCode.onValueChanged.AddListener(OnTabCreateGiftCodeChange);

        }

        private void InitActive()
        {
            // These flags only switch tabs on; a tab whose flag is false keeps whatever active
            // state it already has.
            if (GameManager.GameConfig.ButtonConfig.EnableButton[207])
            {
                tgAddGifCode.gameObject.SetActive(true);
            }

            if (GameManager.GameConfig.ButtonConfig.EnableButton[209])
            {
                tgCreateGiftCode.gameObject.SetActive(true);
            }

            if (GameManager.GameConfig.ButtonConfig.EnableButton[208])
            {
                tgManagerGiftCode.gameObject.SetActive(true);
            }

            if (GameManager.GameConfig.ButtonConfig.EnableButton[207])
            {
                return;
            }

            if (GameManager.GameConfig.ButtonConfig.EnableButton[208])
            {
                return;
            }

            if (GameManager.GameConfig.ButtonConfig.EnableButton[209])
            {
                return;
            }
        }

        /// <summary>
        /// Each content object is active exactly when its toggle is on, and all three toggles are
        /// read, so a single toggle change never leaves stale content showing.
        /// </summary>
        void UpdateContentGiftCode()
        {
            addGiftCodeControler.gameObject.SetActive(tgAddGifCode.isOn);
            managerGiftCodeControler.gameObject.SetActive(tgManagerGiftCode.isOn);
            createGiftCodeControler.gameObject.SetActive(tgCreateGiftCode.isOn);

        }

        /// <summary>
        /// Content changes through the toggle listener, so calling this when the tab is already on
        /// does nothing.
        /// </summary>
        public void ShowAddGiftCode()
        {
            tgAddGifCode.isOn = true;
        }

        public void ShowCreateiftCode()
        {
            tgCreateGiftCode.isOn = true;
        }

        public void ShowManagerGiftCode()
        {
            tgManagerGiftCode.isOn = true;
        }

        void OnClickCloseButton()
        {
            BDontDestroySingleton<SoundLobbyManager>.Instance.PlaySoundClick();
            // Deactivating the panel means the next activation runs OnEnable again.
            gameObject.SetActive(false);
        }

        private void HideAllContent()
        {
            addGiftCodeControler.gameObject.SetActive(false);
            managerGiftCodeControler.gameObject.SetActive(false);
            createGiftCodeControler.gameObject.SetActive(false);
        }

        /// <summary>
        /// The isOn argument is ignored, so turning a tab on or off both lead to a full re-sync
        /// from the toggles.
        /// </summary>
        private void OnTabAddGiftCodeChange(bool isOn)
        {
            UpdateContentGiftCode();
        }

        private void OnTabManagerGiftCodeChange(bool isOn)
        {
            UpdateContentGiftCode();
        }

        void OnTabCreateGiftCodeChange(bool isOn)
        {
            UpdateContentGiftCode();
        }
    }
}
