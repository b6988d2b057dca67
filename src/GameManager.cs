using System;
using System.Collections.Generic;
using Assets.Scripts.Models.Common;
using Tortanix.Scripts.Configs;
using Tortanix.Scripts.Connection;
using Tortanix.Scripts.Enums;
using Tortanix.Scripts.Models;
using UnityEngine;

/// <summary>
/// Holds the client's state across scenes: the config, the HTTP connector, the signed-in account
/// and where the player is. It refreshes the jackpot list every ten seconds.
/// </summary>
public class GameManager : BDontDestroySingleton<GameManager>
{
    public const float JackpotInterval = 10f;

    public static GameConfig GameConfig;
    public static event Action OnLoginSuccess;
    public static event Action OnLoadResourcesSuccess;
    public static event Action<List<JackpotModel>> OnGetListJackpotHandler;
    public static List<JackpotModel> ListGameJackpot = new List<JackpotModel>();

    public Connector Connector;
    public AccountModel AccountInfo;
    public bool IsLogin;
    public EUserState UserState;
    public EGame CurGame;
    public int SlotRoom;

    protected override void Awake()
    {
        base.Awake();
        if (Instance != this)
        {
            return;
        }
        GameConfig = GameConfig.GetConfigAlpha();
        Connector = gameObject.AddComponent<Connector>();
        Connector.AuthenCookieName = GameConfig.AuthenCookieName;
        Connector.AuthenCookieDomain = GameConfig.AuthenCookieDomain;
    }

    private void Start()
    {
        BDontDestroySingleton<ResourcesManager>.Instance.OnPreloadAsset += OnPreloadAsset;
        InvokeRepeating("RefreshJackpot", 0f, JackpotInterval);
    }

    private void OnPreloadAsset(float percent)
    {
        if (percent >= 1 && OnLoadResourcesSuccess != null)
        {
            OnLoadResourcesSuccess();
        }
    }

    private void RefreshJackpot()
    {
        Connector.GetListJackpot(list =>
        {
            ListGameJackpot = list ?? new List<JackpotModel>();
            if (OnGetListJackpotHandler != null)
            {
                OnGetListJackpotHandler(ListGameJackpot);
            }
        });
    }

    /// <summary>
    /// Shows the server's message when the config is not in service.
    /// </summary>
    public void CheckConfigStatus()
    {
        if (GameConfig.Status != 1)
        {
            BDontDestroySingleton<PopupManager>.Instance.ShowMessageConfirm(GameConfig.ServerMessage, QuitApp);
        }
    }

    /// <summary>
    /// Called once a login has filled AccountInfo: the player is in the lobby.
    /// </summary>
    public void LoginDone()
    {
        IsLogin = true;
        UserState = EUserState.InLobby;
        if (GetComponent<ChatHub>() == null)
        {
            gameObject.AddComponent<ChatHub>().Init();
        }
        if (OnLoginSuccess != null)
        {
            OnLoginSuccess();
        }
    }

    public void LogoutDone()
    {
        Connector.Logout(() => { });
        ChatHub chatHub = GetComponent<ChatHub>();
        if (chatHub != null)
        {
            chatHub.Reset();
            Destroy(chatHub);
        }
        IsLogin = false;
        UserState = EUserState.NotLogin;
        AccountInfo = null;
        if (LobbyManager.Instance != null && LobbyManager.Instance.LobbyController != null)
        {
            LobbyManager.Instance.LobbyController.SetMessageAndSpinTodefault();
        }
    }

    /// <summary>
    /// Reloads the account, with its balances, from the server.
    /// </summary>
    public void UpdateAccount()
    {
        Connector.GetAccountInfo(account =>
        {
            if (account != null && IsLogin)
            {
                AccountInfo = account;
            }
        });
    }

    public void QuitApp()
    {
        Application.Quit();
    }
}
