using System;
using UnityEngine;
using UnityEngine.UI;
using Tortanix.Scripts.Managers.Profile.Inbox;
using Assets.Scripts.Managers.Lobby;

/// <summary>
/// Lobby screen controller. It finds its child objects by path, applies server button settings and
/// review mode, wires click handlers, and refreshes the spin and unread counters while logged in.
/// </summary>
public class LobbyController : MonoBehaviour {
    // Authorization
    private Toggle togToggleAgreePrivacy;

    private GameObject objLobby;
    private GameObject objAgreePrivacy;
    private GameObject objMenu;
    private GameObject objContinue;
    private GameObject objFooter;
    private GameObject objAgencyAuthorizeFooter;

    private Button btnHomeLobby;
    private Button btnWallet;
    private Button btnShop;
    private Button btnTopup;
    private Button btnAgency;
    private Button btnSecurity;
    private Button btnGift;

    private Button btnSoundOn;
    private Button btnSoundOff;
    private Button btnLuckyWheel;
    private Button btnEventMenu;
    private Button btnGuide;
    private Button btnHistory;
    private Button btnInbox;
    private Button btnRank;
    private Button btnMenu;
    private Button btnBack;

    private Text txtTurnSpin;
    private Text txtUnread;

    private bool _isInitialized = false;

    private void Awake() {
        Init();
    }

    /// <summary>
    /// Guarded so a second call never adds a duplicate listener to any button. Order matters:
    /// references must be found before visibility is set, and visibility (which may destroy
    /// buttons) before listeners are wired.
    /// </summary>
    private void Init () {
        if (this._isInitialized)
            return;
        
        this.InitFindButtons ();
        this.InitializeButtonHeader ();
        this.RegisterButtonsListeners ();

        this._isInitialized = true;
    }

    #region Configures Plugin Version
    /// <summary>
    /// Every Find here assumes the prefab layout; a missing path throws on the following
    /// GetComponent or gameObject access and stops initialization.
    /// </summary>
    private void InitFindButtons () {
        this.togToggleAgreePrivacy = transform.Find (K.FindButton.ToggleAgreeAuthorize).GetComponent<Toggle>();
        this.objContinue = transform.Find (K.FindObj.ObjContinueButton).gameObject;

        this.objFooter = transform.Find (K.FindObj.ObjFooterLobby).gameObject;
        // The menu lives under the footer, so the footer must be found first.
        this.objMenu = this.objFooter.transform.Find (K.FindObj.ObjMenuLobby).gameObject;

        transform.Find (K.FindObj.ObjGameListContainer).gameObject.AddComponent<ScrollListGameLobby> ();

        this.objLobby = transform.Find (K.FindObj.ObjLobby).gameObject;

        this.btnAgency = this.objContinue.transform.Find (K.FindButton.BtnAgency).GetComponent<Button>();
        this.btnGift = this.objContinue.transform.Find (K.FindButton.BtnGift).GetComponent<Button>();
        this.btnLuckyWheel = this.objContinue.transform.Find (K.FindButton.BtnLuckyWheel).GetComponent<Button>();
        this.btnEventMenu = this.objContinue.transform.Find (K.FindButton.BtnEvent).GetComponent<Button>();

        this.btnShop = this.objFooter.transform.Find (K.FindButton.BtnShop).GetComponent<Button>();
        this.btnInbox = this.objFooter.transform.Find (K.FindButton.BtnInbox).GetComponent<Button> ();
        this.btnRank = this.objFooter.transform.Find (K.FindButton.BtnRank).GetComponent<Button>();
        this.btnMenu = this.objFooter.transform.Find (K.FindButton.BtnMenu).GetComponent<Button>();
        this.btnTopup = this.objFooter.transform.Find (K.FindButton.BtnTopup).GetComponent<Button>();

        this.btnWallet = this.objMenu.transform.Find (K.FindButton.BtnWallet).GetComponent<Button>();
        this.btnGuide = this.objMenu.transform.Find (K.FindButton.BtnGuide).GetComponent<Button>();
        this.btnHomeLobby = this.objMenu.transform.Find (K.FindButton.BtnHome).GetComponent<Button>();
        this.btnSecurity = this.objMenu.transform.Find (K.FindButton.BtnSecurity).GetComponent<Button>();
        this.btnHistory = this.objMenu.transform.Find (K.FindButton.BtnHistory).GetComponent<Button>();
        this.btnBack = this.objMenu.transform.Find (K.FindButton.BtnBack).GetComponent<Button>();
        this.btnSoundOn = this.objMenu.transform.Find (K.FindButton.BtnSoundOn).GetComponent<Button> ();
        this.btnSoundOff = this.objMenu.transform.Find (K.FindButton.BtnSoundOff).GetComponent<Button>();

        // The counters are children of their buttons, so the lucky wheel and inbox buttons must be
        // found before them.
        this.txtTurnSpin = this.btnLuckyWheel.transform.Find(K.FindObj.ObjTurnSpin).GetComponent<Text>();
        this.txtUnread = this.btnInbox.transform.Find(K.FindObj.ObjTurnInbox).GetComponent<Text>();

        this.objAgreePrivacy = transform.Find (K.FindObj.ObjAgreeAuthorize).gameObject;
        this.objAgencyAuthorizeFooter = transform.Find (K.FindObj.ObjAgencyAuthorizeFooter).gameObject;
    }

    private void InitializeButtonHeader () {
        // Each button is keyed by a different KeyButtonLobby entry than its field name suggests
        // (shop by Agency, topup by Shop, security by Topic, guide by Turn). Keep the pairs as
        // written when changing the config keys.
        this.btnShop.gameObject.SetActive(GameManager.GameConfig.ButtonConfig.EnableButton[KeyButtonLobby.Agency]);
        this.btnTopup.gameObject.SetActive(GameManager.GameConfig.ButtonConfig.EnableButton[KeyButtonLobby.Shop]);
        this.btnSecurity.gameObject.SetActive(GameManager.GameConfig.ButtonConfig.EnableButton[KeyButtonLobby.Topic]);
        this.btnGuide.gameObject.SetActive(GameManager.GameConfig.ButtonConfig.EnableButton[KeyButtonLobby.Turn]);

        // With no saved sound preference the lobby starts with the sound-on button shown.
        if (string.IsNullOrEmpty(PlayerPrefs.GetString(PKeys.SoundOn,string.Empty)))
        {
            btnSoundOn.gameObject.SetActive(true);
            btnSoundOff.gameObject.SetActive(false);
        }
        else
        {            
            // A saved value that equals neither constant hides both sound buttons, which leaves no
            // way to switch sound.
            this.btnSoundOn.gameObject.SetActive(PlayerPrefs.GetString(PKeys.SoundOn, string.Empty) == ConstansValue.TrueConstans);
            this.btnSoundOff.gameObject.SetActive(PlayerPrefs.GetString(PKeys.SoundOn, string.Empty) == ConstansValue.FalseConstans);
        }

        // In review mode the privacy agreement object is destroyed rather than hidden, so it
        // cannot be reactivated later in this session.
        if (GameManager.GameConfig.InReview > 0)
        {
            if (this.objAgreePrivacy)
            {
                Destroy(this.objAgreePrivacy.gameObject);
            }
            if (this.objAgencyAuthorizeFooter)
            {
                this.objAgencyAuthorizeFooter.gameObject.SetActive(true);
            }
        }
        else
        {
            if (this.objAgreePrivacy)
            {
                this.objAgreePrivacy.gameObject.SetActive(true);
            }
            if (this.objAgencyAuthorizeFooter)
            {
                this.objAgencyAuthorizeFooter.gameObject.SetActive(false);
            }
        }


        // Hide all item to review
        if (GameManager.GameConfig.InReview > 0 ) {
            if (this.btnGift)
                Destroy (this.btnGift.gameObject);
            if (this.btnLuckyWheel)
                Destroy (this.btnLuckyWheel.gameObject);
            if (this.btnEventMenu)
                Destroy (this.btnEventMenu.gameObject);
            if (this.btnAgency)
                Destroy (this.btnAgency.gameObject);

            // The home button is only hidden, not destroyed, so its listener is still added.
            this.btnHomeLobby.gameObject.SetActive(false);

            if (this.btnShop)
                Destroy (this.btnShop.gameObject);
        }
    }
    #endregion

    #region Register Event Button
    private void RegisterButtonsListeners () {
        
        // Checking the agreement toggle hides the continue area and the lobby; unchecking shows
        // them again.
        this.togToggleAgreePrivacy.onValueChanged.AddListener (delegate {
            this.OnChangeVisibleLoginContainer (this.togToggleAgreePrivacy.isOn);
        });

        if (this.btnAgency)
            this.btnAgency.onClick.AddListener (this.OnReviewShowMessage);
        if (this.btnGift)
            this.btnGift.onClick.AddListener (this.OnShowGiftCode);
        if (this.btnLuckyWheel)
            this.btnLuckyWheel.onClick.AddListener (this.OnShowPopupLuckyWheel);
        if (this.btnEventMenu)
            this.btnEventMenu.onClick.AddListener (this.OnShowWebviewEvent);
        if (this.btnShop)
            this.btnShop.onClick.AddListener (this.OnShowShop);
        this.btnInbox.onClick.AddListener (this.OnShowInbox);
        this.btnRank.onClick.AddListener (this.OnShowRank);
        this.btnMenu.onClick.AddListener (this.OnShowMenu);
        if (this.btnTopup)
            this.btnTopup.onClick.AddListener (this.OnShowWebview);
        this.btnSoundOn.onClick.AddListener (this.OnSwitchSound);
        this.btnSoundOff.onClick.AddListener (this.OnSwitchSound);
        this.btnWallet.onClick.AddListener (this.OnShowWebviewBank);
        this.btnGuide.onClick.AddListener (this.OnShowWebviewGuide);
        if (this.btnHomeLobby)
            this.btnHomeLobby.onClick.AddListener (this.OnReviewShowMessage);
        // The security button opens the security popup through the handler named Onback.
        this.btnSecurity.onClick.AddListener (this.Onback);
        this.btnHistory.onClick.AddListener (this.OnShowHistory);
        this.btnBack.onClick.AddListener (this.OnShowMenu);
    }
    #endregion

    #region Events

    /// <summary>
    /// Subscribing here and unsubscribing in OnDisable keeps a disabled lobby from reacting to
    /// login events. If already logged in when enabled, the counters are fetched at once because
    /// the login event has already fired.
    /// </summary>
    private void OnEnable () {
        GameManager.OnLoginSuccess += this.OnSetTextDefaultLobby;

        if (BDontDestroySingleton<GameManager>.Instance.IsLogin) {
            this.LoadDefault ();
            GetMessageUnread ();
        }
    }

    private void OnDisable () {
        GameManager.OnLoginSuccess -= this.OnSetTextDefaultLobby;
    }

    private void OnChangeVisibleLoginContainer (bool isHide) {
        BDontDestroySingleton<SoundLobbyManager>.Instance.PlaySoundClick ();

        this.objContinue.SetActive(!isHide);
        this.objLobby.SetActive(!isHide);
    }

    private void OnSwitchSound () {
        // Only the visible button decides the direction. The click sound plays only when turning
        // sound back on, because it would be muted when turning off.
        if (this.btnSoundOn.gameObject.activeInHierarchy) {
            this.btnSoundOn.gameObject.SetActive(false);
            this.btnSoundOff.gameObject.SetActive(true);
            BDontDestroySingleton<SoundLobbyManager>.Instance.TurnSound(false);
        } else if (this.btnSoundOff.gameObject.activeInHierarchy) {
            BDontDestroySingleton<SoundLobbyManager>.Instance.PlaySoundClick();
            this.btnSoundOn.gameObject.SetActive(true);
            this.btnSoundOff.gameObject.SetActive(false);
            BDontDestroySingleton<SoundLobbyManager>.Instance.TurnSound(true);
        }
    }

    private void OnShowPopupLuckyWheel()
    {
        BDontDestroySingleton<SoundLobbyManager>.Instance.PlaySoundClick();

        if (CheckState())
        {
            BDontDestroySingleton<PopupManager>.Instance.ShowLuckyWheel ();
            this.objMenu.SetActive(false);

        }
    }

    private void OnSetTextDefaultLobby()
    {
        this.LoadDefault();
        this.GetMessageUnread();
    }

    private void LoadDefault()
    {
        BDontDestroySingleton<GameManager>.Instance.Connector.LuckyWheelGetTurn(ShowTurnSpin);
    }

    public void GetMessageUnread()
    {
        BDontDestroySingleton<GameManager>.Instance.Connector.GetUnreadMessage(ShowMessageUnread);
    }

    /// <summary>
    /// Resets both counters to the false constant, for example after logout.
    /// </summary>
    public void SetMessageAndSpinTodefault()
    {
        if (txtTurnSpin != null)
        {
            txtTurnSpin.text = ConstansValue.FalseConstans;
        }
        if (txtUnread != null)
        {
            txtUnread.text = ConstansValue.FalseConstans;
        }
    }

    /// <summary>
    /// Callback for the unread count request. When not logged in, CheckState also shows the
    /// auth-failure message.
    /// </summary>
    public void ShowMessageUnread(int count)
    {
        if (CheckState())
        {
            txtUnread.text = count.ToString();
        }
        else
        {
            txtUnread.text = ConstansValue.FalseConstans;
        }
    }

    /// <summary>
    /// Callback for the spin count request; without a login the counter shows 0. The null check
    /// matters because review mode destroys the lucky wheel button and its counter with it.
    /// </summary>
    public void ShowTurnSpin(int turn)
    {
        if (CheckState())
        {
            if (txtTurnSpin)
            {
                txtTurnSpin.text = turn + string.Empty;
            }

        }
        else
        {
            if (txtTurnSpin)
            {
                txtTurnSpin.text = 0 + string.Empty;
            }
        }
    }

    private void OnShowGiftCode () {
        BDontDestroySingleton<SoundLobbyManager>.Instance.PlaySoundClick ();
        if (CheckState()) {
            BDontDestroySingleton<PopupManager>.Instance.ShowPopupGiftCode ();
            this.objMenu.SetActive(false);
        }
    }

    private void OnShowHistory () {
        BDontDestroySingleton<SoundLobbyManager>.Instance.PlaySoundClick ();
        if (CheckState()) {
            BDontDestroySingleton<PopupManager>.Instance.ShowPopupHistory ();
            this.objMenu.SetActive(false);
        }
    }

    private void OnShowShop () {
        BDontDestroySingleton<SoundLobbyManager>.Instance.PlaySoundClick ();
        // Review mode replaces the shop with a not-supported message.
        if (GameManager.GameConfig.InReview > 0) {
            this.OnReviewShowMessage ();
            return;
        }
        BDontDestroySingleton<PopupManager>.Instance.ShowPopupAgency ();
        this.objMenu.SetActive(false);
    }

    private void Onback () {
        BDontDestroySingleton<SoundLobbyManager>.Instance.PlaySoundClick ();
        if (CheckState()) {
            BDontDestroySingleton<PopupManager>.Instance.ShowSecurity ();
            this.objMenu.SetActive(false);
        }
    }

    private void OnShowRank () {
        BDontDestroySingleton<SoundLobbyManager>.Instance.PlaySoundClick ();
        BDontDestroySingleton<PopupManager>.Instance.ShowPopupRank ();
        this.objMenu.SetActive(false);
    }

    private void OnShowInbox () {
        BDontDestroySingleton<SoundLobbyManager>.Instance.PlaySoundClick ();
        if (CheckState()) {
            BDontDestroySingleton<PopupManager>.Instance.PopupInbox.Show (OnShowInboxClose);
        }
    }

    private void OnShowWebview () {
        BDontDestroySingleton<SoundLobbyManager>.Instance.PlaySoundClick ();
        if (CheckState()) {
            // Falls back to the topup popup in review mode or when the Shop key is disabled;
            // otherwise it opens the shop popup.
            if (GameManager.GameConfig.InReview > 0 || !GameManager.GameConfig.ButtonConfig.EnableButton[KeyButtonLobby.Shop]) {
                BDontDestroySingleton<PopupManager>.Instance.ShowPopupTopup ();
            } else {
                BDontDestroySingleton<PopupManager>.Instance.PopupShop.Show ();
            }
        } else {
            return;
        }
    }

    /// <summary>
    /// Returns whether the player is logged in. On false it shows the auth-failure message, so
    /// callers need not report it themselves.
    /// </summary>
    private bool CheckState()
    {
        if (BDontDestroySingleton<GameManager>.Instance.IsLogin == false)
        {
            BDontDestroySingleton<PopupManager>.Instance.ShowMessageConfirm(K.Lang.MessageAuthFail, null);
            return false;
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// Toggles the menu. The click sound plays only when opening it or when not logged in.
    /// </summary>
    private void OnShowMenu () {
        if (CheckState()) {
            if(objMenu.activeInHierarchy)
            {
                objMenu.SetActive(false);
            }
            else
            {
                BDontDestroySingleton<SoundLobbyManager>.Instance.PlaySoundClick();
                objMenu.SetActive(true);
            }
        } else {
            BDontDestroySingleton<SoundLobbyManager>.Instance.PlaySoundClick();
        }
    }

    private void OnShowWebviewEvent () {
        BDontDestroySingleton<SoundLobbyManager>.Instance.PlaySoundClick ();
        // An empty event link shows a loading-failure message instead of opening a blank webview.
        if (!string.IsNullOrEmpty (GameManager.GameConfig.DomainConfig.LinkEvent)) {
            BDontDestroySingleton<PopupManager>.Instance.WebviewPopup.Show (WebviewType.EventWebview);
        } else {
            BDontDestroySingleton<PopupManager>.Instance.ShowMessageConfirm (K.Lang.MessageWebviewLoaddingFail, null);
            this.objMenu.SetActive(false);
        }
    }

    private void OnShowWebviewGuide () {
        BDontDestroySingleton<SoundLobbyManager>.Instance.PlaySoundClick ();
        // Without a guide link the built-in default guide is shown.
        if (!string.IsNullOrEmpty (GameManager.GameConfig.DomainConfig.LinkGuide)) {
            BDontDestroySingleton<PopupManager>.Instance.WebviewPopup.Show (WebviewType.GuideWebview);
        } else {
            BDontDestroySingleton<PopupManager>.Instance.WebviewPopup.Show (WebviewType.DefaultGuide);
        }
    }

    /// <summary>
    /// Confirming the wallet dialog logs the player out through OpenURLHome.
    /// </summary>
    private void OnShowWebviewBank () {
        BDontDestroySingleton<SoundLobbyManager>.Instance.PlaySoundClick ();
        this.objMenu.SetActive(false);

        PopupManager popupManager = BDontDestroySingleton<PopupManager>.Instance;
        string lang = K.Lang.MessageWalletLoaddingFail;
        string content = K.Lang.ButtonClose;
        string titleYes = K.Lang.ButtonOkay;
        Action yesCallback = OpenURLHome;
        popupManager.ShowMessageConfirmYesNo (lang, content, titleYes, yesCallback, null);

    }

    private void OnReviewShowMessage () {
        BDontDestroySingleton<SoundLobbyManager>.Instance.PlaySoundClick();
        if (CheckState()) {
            BDontDestroySingleton<PopupManager>.Instance.ShowMessageConfirm (K.Lang.MessageFunctionDontSupport, null);
            this.objMenu.SetActive(false);
        }
    }

    private static void OnShowInboxClose () {
    }

    private static void OpenURLHome () {
        BDontDestroySingleton<GameManager>.Instance.LogoutDone ();
    }

    #endregion
}
