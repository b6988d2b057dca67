using System;
using System.Collections.Generic;
using Assets.Scripts.Managers.Profile.Security;
using Tortanix.Scripts.Enums;
using Tortanix.Scripts.Manager.Profile;
using Tortanix.Scripts.Managers.Profile.Profile.Controler;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Opens the popups under the current container. Each popup is made from its prefab once per
/// container and shown again after that. MessageComand and MessageConfirm are the views behind
/// the message and confirm calls.
/// </summary>
public class PopupManager : BDontDestroySingleton<PopupManager>
{
    private Transform _container;
    private readonly Dictionary<string, GameObject> _popups = new Dictionary<string, GameObject>();

    public void SetContainer(Transform container)
    {
        _container = container;
        _popups.Clear();
    }

    /// <summary>
    /// The popup at path, made on first use, in front of the others.
    /// </summary>
    private GameObject Popup(string path)
    {
        GameObject popup;
        if (!_popups.TryGetValue(path, out popup) || popup == null)
        {
            popup = BDontDestroySingleton<ResourcesManager>.Instance.LoadGameObject(_container != null ? _container : transform, path);
            _popups[path] = popup;
        }
        popup.transform.SetAsLastSibling();
        return popup;
    }

    private T Popup<T>(string path) where T : Component
    {
        return Popup(path).GetComponent<T>();
    }

    private void Open(string path)
    {
        Popup(path).SetActive(true);
    }

    /// <summary>
    /// Shows the message for the given seconds.
    /// </summary>
    public void ShowMessage(string message, float time)
    {
        MessageComand view = Popup<MessageComand>(PathPackage.PopupMessage);
        view.Show(message);
        view.CancelInvoke();
        view.Invoke("Hide", time);
    }

    /// <summary>
    /// Shows the message with an OK button, which calls back and closes it.
    /// </summary>
    public void ShowMessageConfirm(string message, Action callback = null)
    {
        Popup<MessageComand>(PathPackage.PopupMessage).Show(message, callback);
    }

    public void ShowMessageConfirmYesNo(string message, string noTitle, string yesTitle, Action yesCallback, Action noCallback)
    {
        Popup<MessageConfirm>(PathPackage.PopupConfirm).Show(message, yesTitle, noTitle, yesCallback, noCallback);
    }

    /// <summary>
    /// Covers the screen while waiting; with a timeout, it goes away by itself after that time.
    /// </summary>
    public void ShowLoading(float timeout = 0f)
    {
        GameObject loading = Popup(PathPackage.PopupLoading);
        loading.SetActive(true);
        CancelInvoke("HideLoading");
        if (timeout > 0f)
        {
            Invoke("HideLoading", timeout);
        }
    }

    public void HideLoading()
    {
        Popup(PathPackage.PopupLoading).SetActive(false);
    }

    /// <summary>
    /// Covers the screen with the loading view and loads the scene.
    /// </summary>
    public void ShowLoadingScene(string sceneName)
    {
        Open(PathPackage.PopupLoadingScene);
        SceneManager.LoadScene(sceneName);
    }

    public void ShowChooseRoom(EGame game)
    {
        Popup<ChooseRoomPopup>(PathPackage.PopupChooseRoom).Show(game);
    }

    public void ShowPopupLogin()
    {
        Popup<PopupLogin>(PathPackage.PopupLogin).Show();
    }

    /// <summary>
    /// Starts the OTP step of a login that the server asked it for.
    /// </summary>
    public void ShowPopupLoginOtp(ELoginType loginType, string token)
    {
        Popup<LoginOtpManager>(PathPackage.PopupLoginOtp).StartCheckOtpForLogin(loginType, token);
    }

    public void ShowPopupGiftCode()
    {
        Popup<GiftCodeManager>(PathPackage.PopupGiftCode).Show();
    }

    public void ShowPopupHistory()
    {
        Popup<HistoryManager>(PathPackage.PopupHistory).Show();
    }

    public void ShowPopupProfile()
    {
        Popup<InfoProfileControler>(PathPackage.PopupProfile).Show(InfoProfileComponent.InfoData, null);
    }

    public void ShowCaptcha(Texture texture)
    {
        Popup<PopupCaptcha>(PathPackage.PopupCaptcha).Show(texture);
    }

    public void ShowPopupAgency()
    {
        Popup<PopupAgency>(PathPackage.PopupAgency).Show();
    }

    public void ShowSecurity()
    {
        Popup<SecurityManager>(PathPackage.PopupSecurity).Show();
    }

    public void ShowPopupRank()
    {
        Popup<PopupRank>(PathPackage.PopupRank).Show();
    }

    public void ShowPopupTopup()
    {
        Popup<TopupPopup>(PathPackage.PopupTopup).gameObject.SetActive(true);
    }

    public void ShowLuckyWheel()
    {
        Popup<PopupLuckyWheel>(PathPackage.PopupLuckyWheel).Show();
    }

    public PopupInbox PopupInbox
    {
        get { return Popup<PopupInbox>(PathPackage.PopupInbox); }
    }

    public PopupTransfer PopupTransfer
    {
        get { return Popup<PopupTransfer>(PathPackage.PopupTransfer); }
    }

    public PopupShop PopupShop
    {
        get { return Popup<PopupShop>(PathPackage.PopupShop); }
    }

    public PopupChat PopupChat
    {
        get { return Popup<PopupChat>(PathPackage.PopupChat); }
    }

    public WebviewPopup WebviewPopup
    {
        get { return Popup<WebviewPopup>(PathPackage.PopupWebview); }
    }
}
