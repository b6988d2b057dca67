/*
 * Drives one lobby tile for a game held in an asset bundle. It finds its child UI parts by name,
 * shows whether the bundle is cached, downloads it on click, and then routes the player into the
 * game. Start calls CheckIsCaching, which fills the _temp fields with the bundle name, hash and
 * URL. OnBtnClicked, DownloadGame, DelayEnterGame and UnloadGame all read those fields, so
 * CheckIsCaching must succeed first. Jackpot labels update from the GameManager jackpot event only
 * while the ObjJackpot child exists and is active.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Models.Common;
using UnityEngine;
using UnityEngine.UI;
using Tortanix.Scripts.Enums;
using Tortanix.Scripts.Managers.Games.MultiGames;

namespace Tortanix.Scripts.AssetBundle
{
    [DisallowMultipleComponent]
    public class GameAssetBundle : MonoBehaviour
    {
        public const string BaseUrlGame = "game/";
        [SerializeField] public EGame GameId;

        [SerializeField] public string AssetBundleName;

        /// <summary>
        /// The _temp fields are set by CheckIsCaching (UnloadGame resets the URL). If the bundle
        /// name is empty or has no hash entry, they keep their default values.
        /// </summary>
        string _tempBundleName;
        Hash128 _tempFullHash;
        string _tempBundleUrl;
        bool _tempIsCached;
        private Button _btn;

        Image _img;
        Image _imgBackgroundLoading;
        GameObject _objLoading;
        GameObject _objDownloading;
        GameObject _objLoaded;

        TextNumberHelper _txtJackpot1;
        TextNumberHelper _txtJackpot2;

        TextNumberHelper _txtJackpot3;

        Transform _objJackpot;
        Text _txtPercentDownload;

        // Use this for initialization
        private void Awake()
        {
            // Looks up the child objects here so they exist before OnEnable reads _objJackpot.
            // Awake runs before OnEnable.
            RefreshView();
        }

        private void OnEnable()
        {
            // The subscribe and unsubscribe use the same test so they stay paired. The immediate
            // call fills the labels from the last received list without waiting for the next
            // event.
            if (_objJackpot != null && _objJackpot.gameObject.activeSelf)
            {
                GameManager.OnGetListJackpotHandler += RefreshListJackpot;
                RefreshListJackpot(GameManager.ListGameJackpot);
            }
        }

        private void OnDisable()
        {
            if (_objJackpot != null && _objJackpot.gameObject.activeSelf)
            {
                GameManager.OnGetListJackpotHandler -= RefreshListJackpot;
            }
        }

        /// <summary>
        /// Looks up the children by exact names. LoadingAssetbundle, Downloading (with ImgLoading,
        /// ObjLoaded, TxtPercentLoad) and BG must exist, or the chained lookups fail. ObjJackpot is
        /// optional, but when it is present all three TxtJackpot children must be too.
        /// </summary>
        private void RefreshView()
        {
            _objLoading = transform.Find("LoadingAssetbundle").gameObject;
            _objDownloading = transform.Find("Downloading").gameObject;
            _img = _objDownloading.transform.Find("ImgLoading").GetComponent<Image>();
            _objLoaded = _objDownloading.transform.Find("ObjLoaded").gameObject;
            _txtPercentDownload = _objDownloading.transform.Find("TxtPercentLoad").GetComponent<Text>();

            _imgBackgroundLoading = transform.Find("BG").GetComponent<Image>();

            _objJackpot = transform.Find("ObjJackpot");
            if (_objJackpot != null)
            {
                _txtJackpot1 = _objJackpot.transform.Find("TxtJackpot1").GetComponent<TextNumberHelper>();
                _txtJackpot2 = _objJackpot.transform.Find("TxtJackpot2").GetComponent<TextNumberHelper>();
                _txtJackpot3 = _objJackpot.transform.Find("TxtJackpot3").GetComponent<TextNumberHelper>();
            }
        }

        /// <summary>
        /// A null sprite hides the BG overlay; any other sprite shows it with that image. isActive
        /// then sets the tile's own visibility.
        /// </summary>
        public void LoadStatusGame(bool isActive, Sprite sprStatus = null)
        {
            if (sprStatus == null)
            {
                _imgBackgroundLoading.gameObject.SetActive(false);
            }
            else
            {
                _imgBackgroundLoading.gameObject.SetActive(true);
                _imgBackgroundLoading.sprite = sprStatus;
            }

            gameObject.SetActive(isActive);
        }

        private void RefreshListJackpot(List<JackpotModel> listJackpot)
        {
            if (listJackpot == null) return;
            // Keeps only this tile's game entries and puts them in JackpotModel's default order.
            // The first three fill labels 1 to 3. With fewer than three matches, no label changes.
            var lstT = listJackpot.FindAll(t => t.GameId == GameId);
            lstT.Sort();
            if (lstT.Count >= 3)
            {
                // The Unity object test skips a label that is missing or destroyed.
                if (_txtJackpot1)
                    _txtJackpot1.IncreaseTo(lstT[0].Jackpot);
                if (_txtJackpot2)
                    _txtJackpot2.IncreaseTo(lstT[1].Jackpot);
                if (_txtJackpot3)
                    _txtJackpot3.IncreaseTo(lstT[2].Jackpot);
            }
        }


        void Start()
        {
            // Needs a Button on the same GameObject.
            _btn = gameObject.GetComponent<Button>();
            _btn.onClick.AddListener(OnBtnClicked);
            CheckIsCaching();
        }

        private void OnBtnClicked()
        {
            BDontDestroySingleton<SoundLobbyManager>.Instance.PlaySoundClick();
            // A UserState equal to the enum's default value blocks entry and shows a message.
            if (BDontDestroySingleton<GameManager>.Instance.UserState == default(EUserState))
            {
                BDontDestroySingleton<PopupManager>.Instance.ShowMessageConfirm("Bạn phải đăng nhập để vào game.");
                return;
            }

            // Checks the cache again on each click, because a download may have finished since
            // Start.
            _tempIsCached = Caching.IsVersionCached(_tempBundleUrl, _tempFullHash);
            if (_tempIsCached)
            {
                StartCoroutine(DelayEnterGame());
            }
            else
            {
                // When GetWWW returns an object for this URL, the tile shows a popup and does not
                // start a second download.
                var www = AssetBundleManager.GetWWW(_tempBundleUrl);
                if (www != null)
                {
                    BDontDestroySingleton<PopupManager>.Instance.ShowMessageConfirm(
                        "Game đang được cập nhật. Bạn vui lòng truy cập sau ít phút.");
                    return;
                }

                DownloadGame();
            }
        }


        /// <summary>
        /// Awake does not run on an object that was never active. When _objLoading is still null,
        /// RefreshView finds the children before ShowDownloadDone uses them.
        /// </summary>
        public void ShowGameDisable()
        {
            gameObject.SetActive(false);
            if (_objLoading == null) RefreshView();
            ShowDownloadDone();
        }

        public void ShowNotDownload()
        {
            _objLoading.SetActive(true);
            _objDownloading.SetActive(false);
            _objLoaded.SetActive(false);
            _img.fillAmount = 0;
        }

        /// <summary>
        /// Shows the progress UI, then runs the download with callbacks. UpdatePercentLoading fills
        /// the bar, completion hides the progress UI, and an error puts back the not-downloaded
        /// state.
        /// </summary>
        public void DownloadGame()
        {
            _objLoading.SetActive(false);
            _objDownloading.SetActive(true);
            _objLoaded.SetActive(true);
            StartCoroutine(AssetBundleManager.DownloadAssetBundle(_tempBundleUrl, _tempFullHash, UpdatePercentLoading,
                OnDownLoadComplete, OnErrorDownloadAsset));
        }

        public void ShowDownloadDone()
        {
            _objLoading.SetActive(false);
            _objDownloading.SetActive(false);
            _objLoaded.SetActive(false);
        }

        private void OnDownLoadComplete()
        {
            ShowDownloadDone();
        }

        private void OnErrorDownloadAsset()
        {
            ShowNotDownload();
        }

        IEnumerator DelayEnterGame()
        {
            // Waits for the bundle coroutine to finish, without progress callbacks, before
            // choosing where to go.
            yield return StartCoroutine(AssetBundleManager.DownloadAssetBundle(_tempBundleUrl, _tempFullHash, null, null, null));
            if (BDontDestroySingleton<GameManager>.Instance.UserState == EUserState.InLobby)
            {
                // VQZ and Cowboy open a room chooser first; ObroTor needs landscape and its
                // own scene and leaves UserState unchanged, unlike the other games.
                if (GameId == EGame.VQZ || GameId == EGame.Cowboy)
                {
                    BDontDestroySingleton<PopupManager>.Instance.ShowChooseRoom(GameId);
                }
                else if (GameId == EGame.ObroTor)
                {
                    BDontDestroySingleton<GameManager>.Instance.CurGame = GameId;
                    Screen.orientation = ScreenOrientation.LandscapeRight;
                    BDontDestroySingleton<PopupManager>.Instance.ShowLoadingScene("TLN");
                }
                else
                {
                    BDontDestroySingleton<GameManager>.Instance.CurGame = GameId;
                    BDontDestroySingleton<GameManager>.Instance.UserState = EUserState.InGame;
                    BDontDestroySingleton<PopupManager>.Instance.ShowLoadingScene("GameSence");
                }
            }
            else if (BDontDestroySingleton<GameManager>.Instance.UserState == EUserState.InGame)
            {
                // Already in a game, so the game is added to the multi-game set and no scene is
                // loaded.
                MultiGameManager.Instance.AddGame(GameId);
            }
        }

        public void UnloadGame()
        {
            // Builds the URL the same way CheckIsCaching does: base URL, then platform, then "/",
            // then the lowercase bundle name.
            _tempBundleUrl = GameManager.GameConfig.DomainConfig.AssetBundleUrl
                             + AssetBundleManager.Platform + "/" + _tempBundleName;
            AssetBundleManager.Unload(_tempBundleUrl, true);
        }

        public void CheckIsCaching()
        {
            if (ResourcesManager.AssetBundleHash128 != null)
            {
                // Lowercases the name to match the hash dictionary keys; for example, "TaiXiu"
                // becomes "taixiu".
                _tempBundleName = AssetBundleName.ToLower();
                if (string.IsNullOrEmpty(_tempBundleName))
                {
                    Debug.LogWarning("AssetBundleName is empty");
                    return;
                }

                // A bundle with no hash entry returns here, leaving the view and the URL and hash
                // fields unchanged.
                if (!ResourcesManager.AssetBundleHash128.ContainsKey(_tempBundleName))
                {
                    return;
                }

                ResourcesManager.AssetBundleHash128.TryGetValue(_tempBundleName, out _tempFullHash);

                _tempBundleUrl = GameManager.GameConfig.DomainConfig.AssetBundleUrl
                                 + AssetBundleManager.Platform + "/" + _tempBundleName;
                _tempIsCached = Caching.IsVersionCached(_tempBundleUrl, _tempFullHash);
                if (_tempIsCached)
                {
                    ShowDownloadDone();
                }
                else
                {
                    ShowNotDownload();
                }
            }
        }

        private void UpdatePercentLoading(float percent)
        {
            // percent runs from 0 to 1. For example, 0.456 sets the fill to 0.456 and the text to
            // "45%", because the int cast truncates.
            _img.fillAmount = percent;
            _txtPercentDownload.text = (int) (percent * 100) + "%";
        }
    }
}
