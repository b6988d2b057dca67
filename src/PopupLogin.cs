/*
 * Checks that both fields are filled, shows the loading cover and sends the login through the
 * Connector; the reply hides the cover and branches on its code. On success the account is stored
 * on GameManager and then LoginDone runs. On NeedOtp the form closes and the OTP popup starts with
 * the typed password as its token. Any other code shows the server's message and leaves the form
 * open for another try.
 */
using Tortanix.Scripts.Enums;
using Tortanix.Scripts.Models.Authen;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The login form: name and password. A finished login signs the player in; one that needs a
/// one-time code goes on to LoginOtpManager.
/// </summary>
public class PopupLogin : MonoBehaviour
{
    private InputField _inputUserName;
    private InputField _inputPassword;
    private Button _btnLogin;
    private Button _btnClose;

    private void Awake()
    {
        _inputUserName = transform.Find("InputUserName").GetComponent<InputField>();
        _inputPassword = transform.Find("InputPassword").GetComponent<InputField>();
        _btnLogin = transform.Find("BtnLogin").GetComponent<Button>();
        _btnClose = transform.Find("BtnClose").GetComponent<Button>();
        _btnLogin.onClick.AddListener(OnClickLogin);
        _btnClose.onClick.AddListener(Hide);
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    private void OnClickLogin()
    {
        if (string.IsNullOrEmpty(_inputUserName.text) || string.IsNullOrEmpty(_inputPassword.text))
        {
            // Nothing is sent while either field is empty.
            BDontDestroySingleton<PopupManager>.Instance.ShowMessage("Vui lòng nhập tên đăng nhập và mật khẩu.", 3f);
            return;
        }
        // The password is read once here, so the OTP step gets the same password that was sent.
        string password = _inputPassword.text;
        BDontDestroySingleton<PopupManager>.Instance.ShowLoading();
        BDontDestroySingleton<GameManager>.Instance.Connector.Login(_inputUserName.text, password, model =>
        {
            BDontDestroySingleton<PopupManager>.Instance.HideLoading();
            if (model.Code == AuthenModel.Success)
            {
                Hide();
                BDontDestroySingleton<GameManager>.Instance.AccountInfo = model.account;
                BDontDestroySingleton<GameManager>.Instance.LoginDone();
            }
            else if (model.Code == AuthenModel.NeedOtp)
            {
                Hide();
                BDontDestroySingleton<PopupManager>.Instance.ShowPopupLoginOtp(ELoginType.NormalLogin, password);
            }
            else
            {
                BDontDestroySingleton<PopupManager>.Instance.ShowMessage(model.Messenger, 3f);
            }
        });
    }
}
