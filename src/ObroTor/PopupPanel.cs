/*
 * Keeps one lazily created instance of each popup type under this panel and wraps its Show and
 * Hide calls. Each popup property builds its prefab from PrefabManager on first read and caches
 * the component, so the Show wrappers create popups on demand. The Hide and check methods read the
 * backing fields directly and never create a popup. Each Hide method reports whether a visible
 * popup was closed, and HideAllPopup combines these into one flag. ShowMark and HideMark drive a
 * shared ImgMark overlay whose hiding depends on CheckShowPopup, so a popup must be deactivated
 * before HideMark is called.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
namespace ObroTor
{
    public class PopupPanel : MonoBehaviour
    {
        private Transform _transform;
        /// <summary>
        /// Hides the inherited transform with a cached copy of base.transform, filled on first
        /// read. ShowMark uses it to reorder this panel among its siblings.
        /// </summary>
        public Transform transform
        {
            get
            {
                if(_transform==null)
                {
                    _transform = base.transform;
                }
                return _transform;
            }
        }
        private LoadingPopup _LoadingPopup;
        /// <summary>
        /// Every popup property below works the same way. On first read it instantiates the prefab
        /// through MiniDragonUtils.createGO, passing this panel's gameObject, and caches the
        /// component found on the new object. The check uses Unity's overloaded ==, so a destroyed
        /// popup reads as null and the next access creates a fresh one.
        /// </summary>
        public LoadingPopup LoadingPopup
        {
            get
            {
                if (_LoadingPopup == null)
                {
                    var go = MiniDragonUtils.createGO(PrefabManager.LoadingPopupPrefab, gameObject);
                    // If the new object has no LoadingPopup component, GetComponent yields null
                    // and the field stays empty, so every later read instantiates another copy.
                    _LoadingPopup = go.GetComponent<LoadingPopup>();
                }
                return _LoadingPopup;
            }
        }

        private CommandPopup _CommandPopup;
        public CommandPopup CommandPopup
        {
            get
            {
                if (_CommandPopup == null)
                {
                    var go = MiniDragonUtils.createGO(PrefabManager.CommandPopupPrefab, gameObject);
                    _CommandPopup = go.GetComponent<CommandPopup>();
                }
                return _CommandPopup;
            }
        }

        private ConfirmPopup _ConfirmPopup;
        public ConfirmPopup ConfirmPopup
        {
            get
            {
                if (_ConfirmPopup == null)
                {
                    var go = MiniDragonUtils.createGO(PrefabManager.ConfirmPopupPrefab, gameObject);
                    _ConfirmPopup = go.GetComponent<ConfirmPopup>();
                }
                return _ConfirmPopup;
            }
        }

        private CountDownPopup _CountDownPopup;
        public CountDownPopup CountDownPopup
        {
            get
            {
                if (_CountDownPopup == null)
                {
                    var go = MiniDragonUtils.createGO(PrefabManager.CountDownPopupPrefab, gameObject);
                    _CountDownPopup = go.GetComponent<CountDownPopup>();
                }
                return _CountDownPopup;
            }
        }

        private ShopPopup _ShopPopup;
        public ShopPopup ShopPopup
        {
            get
            {
                if (_ShopPopup == null)
                {
                    var go = MiniDragonUtils.createGO(PrefabManager.ShopPopupPrefab, gameObject);
                    _ShopPopup = go.GetComponent<ShopPopup>();
                }
                return _ShopPopup;
            }
        }

        private ProfilePopup _ProfilePopup;
        public ProfilePopup ProfilePopup
        {
            get
            {
                if (_ProfilePopup == null)
                {
                    var go = MiniDragonUtils.createGO(PrefabManager.ProfilePopupPrefab, gameObject);
                    _ProfilePopup = go.GetComponent<ProfilePopup>();
                }
                return _ProfilePopup;
            }
        }

        private HistoryPopup _HistoryPopup;
        public HistoryPopup HistoryPopup
        {
            get
            {
                if (_HistoryPopup == null)
                {
                    var go = MiniDragonUtils.createGO(PrefabManager.HistoryPopupPrefab, gameObject);
                    _HistoryPopup = go.GetComponent<HistoryPopup>();
                }
                return _HistoryPopup;
            }
        }

        private RankPopup _RankPopup;
        public RankPopup RankPopup
        {
            get
            {
                if (_RankPopup == null)
                {
                    var go = MiniDragonUtils.createGO(PrefabManager.RankPopupPrefab, gameObject);
                    _RankPopup = go.GetComponent<RankPopup>();
                }
                return _RankPopup;
            }
        }

        private SettingPopup _SettingPopup;
        public SettingPopup SettingPopup
        {
            get
            {
                if (_SettingPopup == null)
                {
                    var go = MiniDragonUtils.createGO(PrefabManager.SettingPopupPrefab, gameObject);
                    _SettingPopup = go.GetComponent<SettingPopup>();
                }
                return _SettingPopup;
            }
        }

        private HelpPopup _HelpPopup;
        public HelpPopup HelpPopup
        {
            get
            {
                if (_HelpPopup == null)
                {
                    var go = MiniDragonUtils.createGO(PrefabManager.HelpPopupPrefab, gameObject);
                    _HelpPopup = go.GetComponent<HelpPopup>();
                }
                return _HelpPopup;
            }
        }

        private DoubleRewardPopup _DoubleRewardPopup;
        public DoubleRewardPopup DoubleRewardPopup
        {
            get
            {
                if (_DoubleRewardPopup == null)
                {
                    var go = MiniDragonUtils.createGO(PrefabManager.DoubleRewardPopupPrefab, gameObject);
                    _DoubleRewardPopup = go.GetComponent<DoubleRewardPopup>();
                }
                return _DoubleRewardPopup;
            }
        }
        private CaptchaPopup _CaptchaPopup;
        public CaptchaPopup CaptchaPopup
        {
            get
            {
                if (_CaptchaPopup == null)
                {
                    var go = MiniDragonUtils.createGO(PrefabManager.CaptchaPopupPrefab, gameObject);
                    _CaptchaPopup = go.GetComponent<CaptchaPopup>();
                }
                return _CaptchaPopup;
            }
        }

        private Image _ImgMark;
        /// <summary>
        /// Found by the child name "ImgMark" rather than instantiated. If the lookup returns null,
        /// the search repeats on every read, and ShowMark and HideMark then dereference null.
        /// </summary>
        public Image ImgMark
        {
            get
            {
                if (_ImgMark == null)
                    _ImgMark = MiniDragonUtils.FindChildByName<Image>(gameObject, "ImgMark");
                return _ImgMark;
            }
        }

        /// <summary>
        /// Reading LoadingPopup creates the loading popup on first use. The optional callback goes
        /// to LoadingPopup.Show unchanged.
        /// </summary>
        public void ShowLoading(System.Action callBack = null)
        {
            LoadingPopup.Show(callBack);
        }

        /// <summary>
        /// Unlike the other Hide methods, this reads the property, so calling it before any
        /// ShowLoading instantiates the loading popup only to hide it.
        /// </summary>
        public void HideLoading()
        {
            LoadingPopup.Hide();
        }

        public void ShowCommandPopup(string content, COMMAND_SERVER action, POPUP_LEVEL_PRIORITY priority = POPUP_LEVEL_PRIORITY.NONE)
        {
            CommandPopup.Show(content, action, priority);
        }

        /// <summary>
        /// Uses the backing field, so a popup that was never shown is not created here.
        /// activeInHierarchy is false when this panel or any parent is inactive; in that case this
        /// returns false and skips OnHide, even if the popup's own object is active.
        /// </summary>
        public bool HideCommandPopup()
        {
            bool result = false;
            if (_CommandPopup != null && _CommandPopup.gameObject.activeInHierarchy)
            {
                result = true;
                CommandPopup.OnHide();
            }
            return result;
        }


        /// <summary>
        /// Same visibility test as HideCommandPopup, but it hides nothing.
        /// </summary>
        public bool CheckStatusShowCommandPopup()
        {
            bool result = false;
            if (_CommandPopup != null && _CommandPopup.gameObject.activeInHierarchy)
            {
                result = true; ;
            }
            return result;
        }

        /// <summary>
        /// The arguments are reordered for ConfirmPopup.Show, which takes priority second and the
        /// button label last. When buttonOk is omitted, the label argument is the string
        /// "BUTTON_ACCEPT".
        /// </summary>
        public void ShowConfirmPopup(string content, UnityAction onClickYes, UnityAction onClickNo = null,
            POPUP_LEVEL_PRIORITY priority = POPUP_LEVEL_PRIORITY.NONE, string buttonOk = "BUTTON_ACCEPT")
        {
            ConfirmPopup.Show(content, priority, onClickYes, onClickNo,buttonOk);
        }

        public bool HideConfirmPopup()
        {
            bool result = false;
            if (_ConfirmPopup != null && _ConfirmPopup.gameObject.activeInHierarchy)
            {
                result = true;
                ConfirmPopup.OnHide();
            }
            return result;
        }

        /// <summary>
        /// The order is swapped here: this wrapper takes onTimeOut before onTimeUpdate, but
        /// CountDownPopup.Show receives onTimeUpdate first. Any change to either signature must
        /// keep this mapping.
        /// </summary>
        public void ShowCountDownPopup(string content, int time, UnityAction onTimeOut, UnityAction onTimeUpdate = null)
        {
            CountDownPopup.Show(content, time, onTimeUpdate, onTimeOut);
        }

        public bool HideCountDownPopup()
        {
            bool result = false;
            if (_CountDownPopup != null && _CountDownPopup.gameObject.activeInHierarchy)
            {
                result = true;
                CountDownPopup.OnHide();
            }
            return result;
        }

        /// <summary>
        /// Shows the shop only where the matching feature flag passes AppUtils.CheckFunction:
        /// LobbyShopStatus on LOBBY and InGameShopStatus on INGAME. On any other screen it does
        /// nothing.
        /// </summary>
        public void ShowShopPopup(SHOP_STATE shopState = SHOP_STATE.CHANGE_GEM)
        {
            // A NONE screen is written back to ScreenManager as LOBBY, so this call changes global
            // screen state. For example, with NONE and a rejected lobby flag, no shop opens, yet
            // currentScreen is LOBBY afterwards.
            if (ScreenManager.Instance.currentScreen == SCREEN_CODE.NONE) ScreenManager.Instance.currentScreen = SCREEN_CODE.LOBBY;
            if (ScreenManager.Instance.currentScreen == SCREEN_CODE.LOBBY)
            {
                if (AppUtils.CheckFunction(Fishing2ApiConfig.Instance.gameData.GameFeature.LobbyShopStatus))
                {
                    ShopPopup.Show(shopState);
                }
                else return;
            }
            else
            {
                if (ScreenManager.Instance.currentScreen == SCREEN_CODE.INGAME && AppUtils.CheckFunction(Fishing2ApiConfig.Instance.gameData.GameFeature.InGameShopStatus))
                {
                    ShopPopup.Show(shopState);
                }
                else return;
            }
        }

        /// <summary>
        /// Only forwards the RawImage to CaptchaPopup.InitTexture, creating the captcha popup on
        /// first use. Nothing in this method sets its object active.
        /// </summary>
        public void ShowCaptchaPopup(RawImage imageSrc)
        {
            CaptchaPopup.InitTexture(imageSrc);
        }
        /// <summary>
        /// Reads the property, so if no captcha popup exists it instantiates one and then
        /// deactivates it. The captcha popup is not part of HideAllPopup or CheckShowPopup.
        /// </summary>
        public void HideCaptchaPopup()
        {
            CaptchaPopup.gameObject.SetActive(false);
        }

        /// <summary>
        /// Returns false without creating the shop if it was never built. Otherwise it reports
        /// isViewer whether or not the shop is visible.
        /// </summary>
        public bool CheckShopOpenViewer()
        {
            if (_ShopPopup == null)
            {
                return false;
            }
            else
            {
                return ShopPopup.isViewer;
            }
        }

        /// <summary>
        /// Same pattern as HideCommandPopup: only a created and active shop is hidden and counted.
        /// </summary>
        public bool HideShopPopup()
        {
            bool result = false;
            if (_ShopPopup != null && _ShopPopup.gameObject.activeInHierarchy)
            {
                result = true;
                ShopPopup.OnHide();
            }
            return result;
        }

        /// <summary>
        /// Visibility test alone, using the backing field, so calling it never instantiates the
        /// shop.
        /// </summary>
        public bool CheckStatusShowShop()
        {
            bool result = false;
            if (_ShopPopup != null && _ShopPopup.gameObject.activeInHierarchy)
            {
                result = true;
            }
            return result;
        }

        public void ShowProfilePopup()
        {
            ProfilePopup.Show();
        }

        public bool HideProfilePopup()
        {
            bool result = false;
            if (_ProfilePopup != null && _ProfilePopup.gameObject.activeInHierarchy)
            {
                result = true;
                ProfilePopup.OnHide();
            }
            return result;
        }

        public void ShowHistoryPopup()
        {
            HistoryPopup.Show();
        }

        public bool HideHistoryPopup()
        {
            bool result = false;
            if (_HistoryPopup != null && _HistoryPopup.gameObject.activeInHierarchy)
            {
                result = true;
                HistoryPopup.OnHide();
            }
            return result;
        }

        public void ShowRankPopup()
        {
            RankPopup.Show();
        }

        public bool HideRankPopup()
        {
            bool result = false;
            if (_RankPopup != null && _RankPopup.gameObject.activeInHierarchy)
            {
                result = true;
                RankPopup.OnHide();
            }
            return result;
        }

        public void ShowSettingPopup()
        {
            SettingPopup.Show();
        }

        public bool HideSettingPopup()
        {
            bool result = false;
            if (_SettingPopup != null && _SettingPopup.gameObject.activeInHierarchy)
            {
                result = true;
                SettingPopup.OnHide();
            }
            return result;
        }

        public void ShowHelpPopup()
        {
            HelpPopup.Show();
        }

        public bool HideHelpPopup()
        {
            bool result = false;
            if (_HelpPopup != null && _HelpPopup.gameObject.activeInHierarchy)
            {
                result = true;
                HelpPopup.OnHide();
            }
            return result;
        }

        /// <summary>
        /// The gem and win-type arrays and the claim callback pass through unchanged. betAmount is
        /// 0 when the caller omits it.
        /// </summary>
        public void ShowDoubleRewardPopup(long[] listGems, bool[] winTypes, UnityAction<long> OnClaimDone, int betAmount = 0)
        {
            DoubleRewardPopup.Show(listGems, winTypes, OnClaimDone, betAmount);
        }

        public bool HideDoubleRewardPopup()
        {
            bool result = false;
            if (_DoubleRewardPopup != null && _DoubleRewardPopup.gameObject.activeInHierarchy)
            {
                result = true;
                DoubleRewardPopup.OnHide();
            }
            return result;
        }

        /// <summary>
        /// Moves this panel to the end of its parent's children so it draws over its siblings. Then
        /// ImgMark goes to the front of its own siblings, so anything placed after it under the
        /// same parent draws on top of it.
        /// </summary>
        public void ShowMark()
        {
            transform.SetAsLastSibling();
            ImgMark.transform.SetAsFirstSibling();
            ImgMark.gameObject.SetActive(true);
        }

        public void HideMark()
        {
            // The mark stays on while any of the ten tracked popups is active, so a closing popup
            // must already be inactive when this runs. The loading and captcha popups are not
            // counted.
            if (!CheckShowPopup())
                ImgMark.gameObject.SetActive(false);
        }

        /// <summary>
        /// Each Hide call is a separate statement, so every visible popup is closed even after one
        /// has returned true. The result is true when at least one popup was closed. The loading
        /// and captcha popups are left as they are.
        /// </summary>
        public bool HideAllPopup()
        {
            bool result = false;
            if (HideCommandPopup()) result = true;
            if (HideConfirmPopup()) result = true;
            if (HideCountDownPopup()) result = true;
            if (HideHelpPopup()) result = true;
            if (HideHistoryPopup()) result = true;
            if (HideRankPopup()) result = true;
            if (HideSettingPopup()) result = true;
            if (HideShopPopup()) result = true;
            if (HideDoubleRewardPopup()) result = true;
            if (HideProfilePopup()) result = true;

            return result;
        }

        /// <summary>
        /// Returns at the first visible popup, so the order affects only how many fields are
        /// checked, not the answer. It reads backing fields only, so no popup is created.
        /// </summary>
        public bool CheckShowPopup()
        {
            if (_CommandPopup != null && _CommandPopup.gameObject.activeInHierarchy)
            {
                return true;
            }

            if (_ConfirmPopup != null && _ConfirmPopup.gameObject.activeInHierarchy)
            {
                return true;
            }

            if (_CountDownPopup != null && _CountDownPopup.gameObject.activeInHierarchy)
            {
                return true;
            }

            if (_HelpPopup != null && _HelpPopup.gameObject.activeInHierarchy)
            {
                return true;
            }

            if (_HistoryPopup != null && _HistoryPopup.gameObject.activeInHierarchy)
            {
                return true;
            }

            if (_RankPopup != null && _RankPopup.gameObject.activeInHierarchy)
            {
                return true;
            }

            if (_SettingPopup != null && _SettingPopup.gameObject.activeInHierarchy)
            {
                return true;
            }

            if (_ShopPopup != null && _ShopPopup.gameObject.activeInHierarchy)
            {
                return true;
            }

            if (_DoubleRewardPopup != null && _DoubleRewardPopup.gameObject.activeInHierarchy)
            {
                return true;
            }

            if (_ProfilePopup != null && _ProfilePopup.gameObject.activeInHierarchy)
            {
                return true;
            }

            return false;
        }
    }
}
