/*
 * Handles one vault form. Init finds the inputs and must run before Show. Show clears the inputs
 * and asks the panel for a captcha. Submit checks the amount and captcha, then Send asks the
 * server to reserve that amount of the given type. Subclasses change only Send; Done and Fail are
 * shared result callbacks.
 */
using Assets.Scripts.Managers.Profile.Security;
using Tortanix.Scripts.Models;
using Tortanix.Scripts.Models.Shop;
using UnityEngine;
using UnityEngine.UI;

namespace Tortanix.Scripts.Managers.Profile.Security
{
    /// <summary>
    /// The vault form that locks an amount of one balance, confirmed by a captcha.
    /// </summary>
    public class BlockBalanceContent : MonoBehaviour
    {
        protected TypeBlock Type;
        /// <summary>
        /// Set by Show. The captcha button and both callbacks use it, so Show must come before
        /// them.
        /// </summary>
        protected SafeVaultControler Panel;
        private InputField _inputAmount;
        private InputField _inputCaptcha;
        private RawImage _imgCaptcha;

        public BlockBalanceContent Init(TypeBlock type)
        {
            Type = type;
            _inputAmount = transform.Find("InputAmount").GetComponent<InputField>();
            _inputCaptcha = transform.Find("InputCaptcha").GetComponent<InputField>();
            _imgCaptcha = transform.Find("ImgCaptcha").GetComponent<RawImage>();
            transform.Find("BtnSubmit").GetComponent<Button>().onClick.AddListener(OnClickSubmit);
            transform.Find("BtnCaptcha").GetComponent<Button>().onClick.AddListener(() => Panel.GetCaptcha());
            return this;
        }

        public void Show(SafeVaultControler panel)
        {
            Panel = panel;
            gameObject.SetActive(true);
            _inputAmount.text = string.Empty;
            _inputCaptcha.text = string.Empty;
            panel.GetCaptcha();
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        public void InitCaptcha(Texture2D texture)
        {
            _imgCaptcha.texture = texture;
        }

        private void OnClickSubmit()
        {
            long amount;
            // The amount must parse as a long above 0, so "abc", "0" and "-5" are all refused with
            // a 3-second message.
            if (!long.TryParse(_inputAmount.text, out amount) || amount <= 0)
            {
                BDontDestroySingleton<PopupManager>.Instance.ShowMessage("Vui lòng nhập số tiền.", 3f);
                return;
            }
            if (string.IsNullOrEmpty(_inputCaptcha.text))
            {
                BDontDestroySingleton<PopupManager>.Instance.ShowMessage("Vui lòng nhập mã xác nhận.", 3f);
                return;
            }
            Send(amount, _inputCaptcha.text);
        }

        /// <summary>
        /// Virtual so a subclass can call a different server action with the same amount, captcha
        /// and callbacks.
        /// </summary>
        protected virtual void Send(long amount, string captcha)
        {
            BDontDestroySingleton<GameManager>.Instance.Connector.ReserveBalance(Type, amount, captcha, Done, Fail);
        }

        protected void Done(ZonStockBalance stock)
        {
            Panel.UpdateInfo(stock);
            BDontDestroySingleton<GameManager>.Instance.UpdateAccount();
            BDontDestroySingleton<PopupManager>.Instance.ShowMessage("Thành công", 3f);
            // Calling Show again empties both inputs and fetches a new captcha for the next entry.
            Show(Panel);
        }

        protected void Fail(ResponseModel error)
        {
            BDontDestroySingleton<PopupManager>.Instance.ShowMessage(error.Messenger, 3f);
            // A new captcha image is fetched after every failure, and the inputs keep what was
            // typed.
            Panel.GetCaptcha();
        }
    }
}
