/*
 * Sends a typed gift code through the game connector, after turning away an empty field with a
 * three-second message. The server's reply text always shows in a confirm popup, but only a status
 * of 1 clears the field and refreshes the account.
 */
using Tortanix.Scripts.Models.Profile;
using UnityEngine;
using UnityEngine.UI;

namespace Tortanix.Scripts.Manager.Profile
{
    /// <summary>
    /// Uses a gift code, and shows what it gave or why it gave nothing.
    /// </summary>
    public class AddGiftCodeControler : MonoBehaviour
    {
        private InputField _inputCode;

        private void Awake()
        {
            _inputCode = transform.Find("InputCode").GetComponent<InputField>();
            transform.Find("BtnSubmit").GetComponent<Button>().onClick.AddListener(OnClickSubmit);
        }

        private void OnClickSubmit()
        {
            if (string.IsNullOrEmpty(_inputCode.text))
            {
                BDontDestroySingleton<PopupManager>.Instance.ShowMessage("Vui lòng nhập mã quà tặng.", 3f);
                return;
            }
            BDontDestroySingleton<GameManager>.Instance.Connector.UseGiftCode(_inputCode.text, ShowResult);
        }

        private void ShowResult(UseGiftCodeResultModel result)
        {
            BDontDestroySingleton<PopupManager>.Instance.ShowMessageConfirm(result.TextRessponse);
            if (result.ResponseStatus == 1)
            {
                // Clearing only on success leaves a refused code in the field, so the player can
                // correct it.
                _inputCode.text = string.Empty;
                BDontDestroySingleton<GameManager>.Instance.UpdateAccount();
            }
        }
    }
}
