/*
 * Finds its child objects once in Awake and wires the login, chat, avatar and back buttons. Update
 * polls GameManager every frame and redraws through ShowInfo only when the user state, Zon balance
 * or avatar differs from what was last drawn. ShowInfo switches between the signed-out and
 * signed-in groups and records the drawn values, so unchanged frames cost only the comparison.
 */
using Assets.Scripts.Managers.Games.MultiGames;
using Tortanix.Scripts.Enums;
using Tortanix.Scripts.Managers.Games.MultiGames;
using Tortanix.Scripts.Models;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The header: a login button while signed out, else the account's name, balance and avatar.
/// It also holds the notice ticker.
/// </summary>
public class HeaderManager : MonoBehaviour
{
    /// <summary>
    /// The in-game header's back button (prefab Header_BackForward); the lobby's header has none.
    /// </summary>
    public Button BtnBack;

    private GameObject _objNotLogin;
    private GameObject _objLogin;
    private Button _btnLogin;
    private Text _txtName;
    private Text _txtBalance;
    private Image _imgAvatar;
    /// <summary>
    /// These hold what ShowInfo last drew, for Update to compare against; starting at -1 makes the
    /// first frame redraw unless a live value is itself -1.
    /// </summary>
    private EUserState _shownState = (EUserState)(-1);
    private long _shownBalance = -1;
    private int _shownAvatar = -1;

    private void Awake()
    {
        _objNotLogin = transform.Find("ObjNotLogin").gameObject;
        _btnLogin = _objNotLogin.transform.Find("BtnLogin").GetComponent<Button>();
        _objLogin = transform.Find("ObjLogin").gameObject;
        _txtName = _objLogin.transform.Find("TxtName").GetComponent<Text>();
        _txtBalance = _objLogin.transform.Find("TxtBalance").GetComponent<Text>();
        _imgAvatar = _objLogin.transform.Find("ImgAvatar").GetComponent<Image>();
        _btnLogin.onClick.AddListener(OnClickLogin);
        _objLogin.transform.Find("BtnChat").GetComponent<Button>().onClick.AddListener(() => BDontDestroySingleton<PopupManager>.Instance.PopupChat.Show());
        _imgAvatar.GetComponent<Button>().onClick.AddListener(() => BDontDestroySingleton<PopupManager>.Instance.ShowPopupProfile());
        transform.Find("Notify").gameObject.GetComponent<NotifyHeaderManager>().Init();
        // Back closes the main game; the last one goes back to the lobby.
        if (BtnBack != null)
        {
            // CurrentGame is read when the button is clicked, not in Awake, so it closes whichever
            // game is main at that moment.
            BtnBack.onClick.AddListener(() => MultiGameElement.Close(MultiGameManager.Instance.CurrentGame));
        }
    }

    private void OnClickLogin()
    {
        BDontDestroySingleton<SoundLobbyManager>.Instance.PlaySoundClick();
        BDontDestroySingleton<PopupManager>.Instance.ShowPopupLogin();
    }

    /// <summary>
    /// Follows sign-in, sign-out, balance and avatar changes.
    /// </summary>
    private void Update()
    {
        GameManager manager = BDontDestroySingleton<GameManager>.Instance;
        AccountModel account = manager.AccountInfo;
        // For example, with 1000 drawn and a reload setting ZonBalance to 1500, the values differ,
        // ShowInfo redraws and stores 1500, and later frames skip until something changes again. A
        // null account with an unchanged state redraws nothing.
        if (manager.UserState != _shownState || (account != null && (account.ZonBalance != _shownBalance || account.AvatarID != _shownAvatar)))
        {
            ShowInfo(manager.UserState);
        }
    }

    public void ShowInfo(EUserState state)
    {
        AccountModel account = BDontDestroySingleton<GameManager>.Instance.AccountInfo;
        // Signing in needs both a state other than NotLogin and an account, so InLobby with
        // AccountInfo still null keeps the login button shown.
        bool signedIn = state != EUserState.NotLogin && account != null;
        _objNotLogin.SetActive(!signedIn);
        _objLogin.SetActive(signedIn);
        // The state is stored even when signed out, so Update stops redrawing; balance and avatar
        // are stored only when signed in, since there is nothing to show otherwise.
        _shownState = state;
        if (signedIn)
        {
            _txtName.text = account.Username;
            _txtBalance.text = Utils.NumberGroup(account.ZonBalance);
            _imgAvatar.sprite = BDontDestroySingleton<ResourcesManager>.Instance.LoadAvatar(account.AvatarID);
            _shownBalance = account.ZonBalance;
            _shownAvatar = account.AvatarID;
        }
    }
}
