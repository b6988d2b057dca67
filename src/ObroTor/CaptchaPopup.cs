using UnityEngine.UI;

namespace ObroTor
{
	/// <summary>
	/// The lobby's captcha popup, shown by the fishing game with the image of its own captcha
	/// field.
	/// </summary>
	public class CaptchaPopup : PopupCaptcha
	{
		public void InitTexture(RawImage imageSrc)
		{
			Show(imageSrc.texture);
		}
	}
}
