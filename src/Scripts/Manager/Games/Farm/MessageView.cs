/*
 * Shows one message at a time. All three ShowMessage overloads end in the one that takes a
 * MessageInfo. That overload fills in the text, the room line and the button label, and shows the
 * button only for Ok. It also cancels any pending auto-hide before a Toast starts a new one, so an
 * older timer cannot hide a newer message.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Tortanix.Scripts.Models.Games.Farm;

namespace Tortanix.Scripts.Manager.Games.Farm
{
    /// <summary>
    /// The game's message popup. The type says how it closes: Ok waits for the button, Toast hides
    /// by itself after a few seconds. A message about a room also names the room and its money.
    /// </summary>
    public class MessageView : FarmBehaviour
    {
        public enum ButtonType
        {
            Ok = 0,
            Toast = 1
        }

        public const float ToastTime = 3f;

        private Text _contentText;
        private Text _infoText;
        private Button _okButton;
        private Text _okText;
        private Coroutine _hide;

        public void Init()
        {
            _contentText = transform.Find("TxtContent").GetComponent<Text>();
            _infoText = transform.Find("TxtInfo").GetComponent<Text>();
            _okButton = transform.Find("BtnOk").GetComponent<Button>();
            _okText = _okButton.transform.Find("Text").GetComponent<Text>();
            _okButton.onClick.AddListener(Hide);
        }

        public void ShowMessage(string message, ButtonType type, string button)
        {
            ShowMessage(message, (int)type, null, button);
        }

        public void ShowMessage(string message, int type, string button)
        {
            ShowMessage(message, type, null, button);
        }

        public void ShowMessage(string message, int type, MessageInfo info, string button)
        {
            gameObject.SetActive(true);
            _contentText.text = message;
            // Without info the room line is blank. Otherwise room 3 in Zeni reads "3 - Zeni", and
            // any money type other than Zon reads Zeni.
            _infoText.text = info == null ? string.Empty : info.RoomID + " - " + (info.MoneyType == MoneyType.Zon ? "Zon" : "Zeni");
            _okText.text = button;
            // An int type that is neither 0 nor 1 hides the button and starts no timer, so nothing
            // here will close the popup.
            _okButton.gameObject.SetActive((ButtonType)type == ButtonType.Ok);
            if (_hide != null)
            {
                StopCoroutine(_hide);
                _hide = null;
            }
            if ((ButtonType)type == ButtonType.Toast)
            {
                _hide = StartCoroutine(IeHide());
            }
        }

        private IEnumerator IeHide()
        {
            yield return new WaitForSeconds(ToastTime);
            Hide();
        }

        private void Hide()
        {
            gameObject.SetActive(false);
        }
    }
}
