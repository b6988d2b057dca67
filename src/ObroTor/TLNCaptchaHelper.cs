/*
 * Attached to a captcha input field: while the field has focus it shows the captcha popup with the
 * image from InitCaptcha, and hides it when focus leaves. isPopupShown keeps each call to one per
 * focus change.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
namespace ObroTor
{
	public class TLNCaptchaHelper : MonoBehaviour
	{
		private RawImage captchaImage;
		private InputField inputField;
		private bool isPopupShown;
		private void Start()
		{
			this.FindReferences();
		}
		private void FindReferences()
		{
			this.inputField = base.gameObject.GetComponent<InputField>();
		}
		public void InitCaptcha(RawImage _avatar)
		{
			this.captchaImage = _avatar;
		}
		private void Update()
		{
			if (this.inputField.isFocused && !this.isPopupShown)
			{
				this.isPopupShown = true;
				Singleton<UIManager>.Instance.PopupPanel.ShowCaptchaPopup(this.captchaImage);
			}
			if (!this.inputField.isFocused && this.isPopupShown)
			{
				this.isPopupShown = false;
				Singleton<UIManager>.Instance.PopupPanel.HideCaptchaPopup();
			}
		}
	}
}
