/*
 * Runs a change-password form: it finds its buttons, inputs and captcha image by child name, adds
 * listeners and asks for a captcha as soon as it wakes. Submit reads the four fields and shows a
 * localized message for the first empty or mismatched password field. Otherwise it shows a loading
 * popup and passes the values to the connector. Both the success and error callbacks hide the
 * loading popup, show a message and ask for a new captcha. Only success clears the fields, and
 * disabling the object clears them as well.
 */
using Lean;
using Tortanix.Scripts.Enums;
using Tortanix.Scripts.Environments;
using UnityEngine;
using UnityEngine.UI;

namespace Tortanix.Scripts.Managers.Profile.Profile.Controler
{
    public class ChangePasswordControler : MonoBehaviour
    {
        private Button btnClose;
        private Button btnSubmit;
        private Button btnCaptcha;
        private InputField inputCurrentPassword;
        private InputField inputNewPassword;
        private InputField inputConfirmPassword;
        private InputField inputCaptcha;
        private RawImage img_captcha;
        /// <summary>
        /// Added at runtime onto the captcha input. It is given the captcha image each time a new
        /// one arrives.
        /// </summary>
        private ShowCaptchaHelper _showCaptchaHelper;

        private void Awake()
        {
            InitElement();
            AddHandleEvent();
            OnClickCaptcha();
        }

        private void OnEnable()
        {
        }

        private void OnDisable()
        {
            // Clears every field when the form is hidden, so typed passwords are gone when it is
            // shown again.
            ResetAll();
        }

        private void InitElement()
        {
            btnClose = Utils.FindChildByName<Button>(transform, "btn_close");
            btnSubmit = Utils.FindChildByName<Button>(transform, "btn_submit");
            btnCaptcha = Utils.FindChildByName<Button>(transform, "btn_captcha");
            inputCurrentPassword = Utils.FindChildByName<InputField>(transform, "input_currentPassword");
            inputNewPassword = Utils.FindChildByName<InputField>(transform, "input_newPassword");
            inputConfirmPassword = Utils.FindChildByName<InputField>(transform, "input_confirmPassword");
            inputCaptcha = Utils.FindChildByName<InputField>(transform, "input_captcha");
            img_captcha = Utils.FindChildByName<RawImage>(transform, "rawimg_captcha");
            _showCaptchaHelper =  inputCaptcha.gameObject.AddComponent<ShowCaptchaHelper>();
        }

        private void AddHandleEvent()
        {
            btnClose.onClick.AddListener(OnClickClose);
            btnSubmit.onClick.AddListener(OnClickSubmit);
            btnCaptcha.onClick.AddListener(OnClickCaptcha);
        }

        #region Control
        private void ResetAll()
        {
            inputCurrentPassword.text = "";
            inputNewPassword.text = "";
            inputConfirmPassword.text = "";
            inputCaptcha.text = "";
        }

        private void OnClickClose()
        {
        }

        private void OnClickSubmit()
        {
            string currentPassworld = inputCurrentPassword.text;
            string newPassworld = inputNewPassword.text;
            string confPassworld = inputConfirmPassword.text;
            string captcha = inputCaptcha.text;

            string message = CheckFormatData(currentPassworld, newPassworld, confPassworld, captcha);
            // A non-empty message means a check failed. It is shown for three seconds and nothing
            // is sent.
            if (!string.IsNullOrEmpty(message))
            {
                BDontDestroySingleton<PopupManager>.Instance.ShowMessage(message, 3f);
                return;
            }

            BDontDestroySingleton<PopupManager>.Instance.ShowLoading(15f);
            // Two overloads share this name: the connector gets the parameterless one for success
            // and the one taking a ResponseModel for failure.
            GameManager.Instance.Connector.ChangePassword(currentPassworld, newPassworld, confPassworld, captcha,
                OnChangePasswordComplete,
                OnChangePasswordComplete);

        }

        /// <summary>
        /// Checks run in field order and the first failure wins. A confirmation that differs from
        /// the new password gets the same message as an empty confirmation. An empty string means
        /// every check passed.
        /// </summary>
        private string CheckFormatData(string currentPassworld, string newPassworld, string confPassworld, string captcha)
        {

            if (string.IsNullOrEmpty(currentPassworld))
            {
                // Each translation key joins the prompt key with the key of the missing field.
                return LeanLocalization.Translations[CustomizeLanguageKey.YouMustInput+CustomizeLanguageKey.Password].Text;
            }
            else if (string.IsNullOrEmpty(newPassworld))
            {
                return LeanLocalization.Translations[CustomizeLanguageKey.YouMustInput + CustomizeLanguageKey.Newpassword].Text;
            }
            else if (string.IsNullOrEmpty(confPassworld))
            {
                return LeanLocalization.Translations[CustomizeLanguageKey.YouMustInput + CustomizeLanguageKey.ConfirmPassword].Text;
            }
            else if (!newPassworld.Equals(confPassworld))
            {
                return LeanLocalization.Translations[CustomizeLanguageKey.YouMustInput + CustomizeLanguageKey.ConfirmPassword].Text;
            }
            return "";
        }

        void OnClickCaptcha()
        {
            // Exceptions thrown while starting the request are only logged, not rethrown.
            try
            {
                GameManager.Instance.Connector.GetCaptcha(ECaptchaType.AccountCaptcha, SetCaptchaCallBack, null);
            }
            catch (System.Exception ex)
            {
                Debug.Log(ex.Message + "<><>" + ex.StackTrace);
            }
        }

        void SetCaptchaCallBack(Texture2D texture)
        {
            // Shows the new texture, passes the image to the helper and empties the captcha input
            // so that no earlier answer stays in it.
            img_captcha.gameObject.SetActive(true);
            img_captcha.texture = texture;
            _showCaptchaHelper.InitCaptcha(img_captcha);
            inputCaptcha.text = "";
        }

        void OnChangePasswordComplete()
        {
            BDontDestroySingleton<PopupManager>.Instance.HideLoading();
            ResetAll();
            BDontDestroySingleton<PopupManager>.Instance.ShowMessage(LeanLocalization.Translations[CustomizeLanguageKey.ChanguPasswordSuccessfully].Text, 3);
            OnClickCaptcha();
        }

        /// <summary>
        /// Whatever the response holds, the message shown always comes from the fixed code -999000
        /// through Utils.MappingMessage.
        /// </summary>
        void OnChangePasswordComplete(Models.ResponseModel error)
        {
            BDontDestroySingleton<PopupManager>.Instance.HideLoading();
            OnClickCaptcha();
            BDontDestroySingleton<PopupManager>.Instance.ShowMessage(LeanLocalization.Translations[Utils.MappingMessage(-999000L)].Text, 3);
        }
        #endregion
    }
}
