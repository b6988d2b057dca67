using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Tortanix.Scripts.Models.Games.VQZ;

namespace Tortanix.Scripts.Manager.Games.VQZ
{
    /// <summary>
    /// The game's message popup, titled with the game's name. The level says how it closes: 0
    /// waits for the OK button, any other level hides by itself after a few seconds. A message
    /// about a room also names the room, its money and its lines.
    /// </summary>
    public class MessageView : VQZBehaviour
    {
        public const float ToastTime = 3f;

        private Text _titleText;
        private Text _contentText;
        private Text _infoText;
        private Button _okButton;
        private Coroutine _hide;

        public void Init()
        {
            _titleText = transform.Find("TxtTitle").GetComponent<Text>();
            _contentText = transform.Find("TxtContent").GetComponent<Text>();
            _infoText = transform.Find("TxtInfo").GetComponent<Text>();
            _okButton = transform.Find("BtnOk").GetComponent<Button>();
            _okButton.onClick.AddListener(Hide);
        }

        public void ShowMessage(string message, int level, string gameName)
        {
            ShowMessage(message, level, null, gameName);
        }

        public void ShowMessage(string message, int level, MessageInfo info, string gameName)
        {
            gameObject.SetActive(true);
            _titleText.text = gameName;
            _contentText.text = message;
            _infoText.text = info == null ? string.Empty
                : "#" + info.RoomID + " - " + (info.MoneyType == 1 ? "Zon" : "Zeni") + " - " + info.LineData;
            _okButton.gameObject.SetActive(level == 0);
            if (_hide != null)
            {
                StopCoroutine(_hide);
                _hide = null;
            }
            if (level != 0)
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
