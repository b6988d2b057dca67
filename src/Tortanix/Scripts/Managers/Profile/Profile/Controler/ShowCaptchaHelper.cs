using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Tortanix.Scripts.Managers.Profile.Profile.Controler
{
    /// <summary>
    /// On a captcha input: touching it shows the captcha image in the captcha popup, larger.
    /// </summary>
    public class ShowCaptchaHelper : MonoBehaviour, IPointerClickHandler
    {
        private RawImage _image;

        public void InitCaptcha(RawImage image)
        {
            _image = image;
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (_image != null && _image.texture != null)
            {
                BDontDestroySingleton<PopupManager>.Instance.ShowCaptcha(_image.texture);
            }
        }
    }
}
