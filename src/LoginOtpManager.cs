/*
 * Drives the OTP step of login. A caller activates the panel with the pending login type and
 * credential token. The player then picks SMS or authenticator-app OTP, enters a code, and the
 * code is sent through GameManager's connector. On success the returned account becomes the
 * current account, and the name and token are saved locally via MemoryHelper in a field chosen by
 * login type. The panel then hides and GameManager is told login finished. Child controls are
 * located and wired once in Awake, OnEnable resets the OTP choice, and OnDisable clears the
 * pending login state and the entered code.
 */
using Lean;
using UnityEngine;
using UnityEngine.UI;
using Utility;
using Tortanix.Scripts.Enums;
using Tortanix.Scripts.Models.Authen;
using Tortanix.Scripts.Models.Common;

public class LoginOtpManager : MonoBehaviour
{
    private InputField _txtOtpCode;

    private Button _btnLogin;

    private Button _btnCancel;

    private Button _btnClose;

    private Toggle _tgSmsOtp;

    private Toggle _tgAppOtp;

    private GameObject _LCanvasSmsOTP;

    private GameObject _LCanvasGoogleOTP;

    /// <summary>
    /// Sent to the server as its integer value; set by the toggle handlers and reset to SmsOtp on
    /// every enable.
    /// </summary>
    private EOtpType eOtpType;
    private ELoginType _eLoginType;
    /// <summary>
    /// Credential captured before the OTP step; it is what gets persisted after a successful OTP
    /// check.
    /// </summary>
    private string _cToken = string.Empty;
    public void StartCheckOtpForLogin(ELoginType argE_LoginType, string argC_Token)
    {
        // A None login type leaves the panel hidden and the previous state untouched.
        if (argE_LoginType == ELoginType.None)
        {
            return;
        }

        _eLoginType = argE_LoginType;
        _cToken = argC_Token;
        // Activation triggers OnEnable, which resets the OTP type; the fields set above survive
        // because OnDisable only runs on deactivation.
        gameObject.SetActive(true);
    }

    private void Awake()
    {
        FindGameObjects();
        AttachEvents();
    }

    private void OnEnable()
    {
        eOtpType = EOtpType.SmsOtp;
        _LCanvasGoogleOTP.SetActive(true);
        _LCanvasSmsOTP.SetActive(false);
        _tgSmsOtp.isOn = true;
    }

    private void OnDisable()
    {
        // Because these are cleared here, a later Show() without StartCheckOtpForLogin saves only
        // the account name on success.
        _eLoginType = ELoginType.None;
        _cToken = string.Empty;
        if (_txtOtpCode != null)
        {
            _txtOtpCode.text = string.Empty;
        }
    }

    private void FindGameObjects()
    {
        _tgSmsOtp = transform.FindChildByName<Toggle>("Toggle_OTP_SMS");
        _tgAppOtp = transform.FindChildByName<Toggle>("Toggle_OTP_Google");
        _btnLogin = transform.FindChildByName<Button>("Button_Login");
        _btnClose = transform.FindChildByName<Button>("Button_Close");
        _btnCancel = transform.FindChildByName<Button>("Button_Cancel");
        _LCanvasSmsOTP = transform.Find("_LCanvas-SMS-OTP").gameObject;
        _LCanvasGoogleOTP = transform.Find("_LCanvas-Google-OTP").gameObject;
        _txtOtpCode = transform.FindChildByName<InputField>("InputField_Note");
        eOtpType = EOtpType.SmsOtp;
        _eLoginType = ELoginType.None;
    }
    public void Show()
    {
        gameObject.SetActive(true);
        _txtOtpCode.text = string.Empty;
    }
    private void AttachEvents()
    {
        // The handlers ignore the toggle value, so each runs whenever its toggle changes, whether
        // turned on or off.
        _tgSmsOtp.onValueChanged.AddListener(OnClickBtnSmsOtp);
        _tgAppOtp.onValueChanged.AddListener(OnClickBtnAppOtp);
        _btnLogin.onClick.AddListener(OnClickBtnLogin);
        _btnClose.onClick.AddListener(OnClickBtnBackToLoginForm);
        _btnCancel.onClick.AddListener(OnClickBtnBackToLoginForm);
    }

    private void OnClickBtnSmsOtp(bool ignored)
    {
        eOtpType = EOtpType.SmsOtp;
        _txtOtpCode.text = string.Empty;
    }

    private void OnClickBtnAppOtp(bool ignored)
    {
        eOtpType = EOtpType.AppOtp;
        _txtOtpCode.text = string.Empty;
    }

    private void OnClickBtnLogin()
    {
        if (string.IsNullOrEmpty(_txtOtpCode.text))
        {
            PopupManager.Instance.ShowMessage(LeanLocalization.Translations["notice_infor3"].Text, 3f);
            return;
        }

        // The OTP type is passed as its enum integer; in the failure callback only code -650 shows
        // a message.
        GameManager.Instance.Connector.LoginOtp(_txtOtpCode.text, (int)eOtpType, SetInforResponseOtpSuccess, delegate (AuthenModel arg0)
        {
            if (arg0.Code == -650)
            {
                PopupManager.Instance.ShowMessage("Mã được sử dụng hoặc đã hết hạn", 3f);
            }
        });
    }

    private void OnClickBtnBackToLoginForm()
    {
        gameObject.SetActive(false);
        PopupManager.Instance.ShowPopupLogin();
    }

    private void SetInforResponseOtpSuccess2(string cUserName, ELoginType eLoginType, string cToken)
    {
        AccountSave accountSave;
        AccountSave accountSave2 = new AccountSave();
        accountSave2.AccountName = cUserName;
        accountSave = accountSave2;
        // Each login type stores the token in a different field; None stores only the account
        // name.
        switch (eLoginType)
        {
            case ELoginType.NormalLogin:
                accountSave.Password = cToken;
                break;
            case ELoginType.FacebookLogin:
                accountSave.TokenFacebook = cToken;
                break;
            case ELoginType.GoogleLogin:
                accountSave.TokenGoogle = cToken;
                break;
            case ELoginType.None:
                break;
        }

        MemoryHelper.AddAccountToSave(accountSave);
    }

    private void SetInforResponseOtpSuccess(AuthenModel argO_AuthenModel)
    {
        GameManager.Instance.AccountInfo = argO_AuthenModel.account;
        // Only the username comes from the response; the login type and token are the values
        // captured by StartCheckOtpForLogin.
        SetInforResponseOtpSuccess2(argO_AuthenModel.account.Username, _eLoginType, _cToken);
        gameObject.SetActive(false); ;
        GameManager.Instance.LoginDone();
    }
}
