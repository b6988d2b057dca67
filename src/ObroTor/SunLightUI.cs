/*
 * Repeating light sweep. The light waits 10 seconds transparent, then fades in over 4.5 seconds
 * while turning from 60 to 30 degrees, then fades out over another 4.5 seconds while turning 30
 * more. A single timer is shared by every state and reset at each change. Each cycle then restarts
 * with a random scale.
 */
using System;
namespace ObroTor
{
	public class SunLightUI : UnityEngine.MonoBehaviour
	{
		private enum LightState
		{
			UN_ACTIVE,
			FADE_IN_1,
			FADE_OUT_1
		}
		private UnityEngine.UI.Image lightImage;
		private float timer;
		private SunLightUI.LightState state;
		private UnityEngine.Color transparentColor = new UnityEngine.Color(1f, 1f, 1f, 0f);
		private UnityEngine.Color opaqueColor = new UnityEngine.Color(1f, 1f, 1f, 1f);
		public void CreateReference()
		{
			this.lightImage = MiniDragonUtils.FindChildByName<UnityEngine.UI.Image>(base.gameObject, StringDecryptor.Decrypt(611304100));
		}
		private void Awake()
		{
			this.CreateReference();
		}
		private void Update()
		{
			this.timer += UnityEngine.Time.deltaTime;
			if (this.state == SunLightUI.LightState.UN_ACTIVE)
			{
				if (this.timer >= 10f)
				{
					this.state = SunLightUI.LightState.FADE_IN_1;
					this.timer = 0f;
					// Start angle and transparency are set on entry so the fade begins from known
					// values.
					this.lightImage.transform.localEulerAngles = new UnityEngine.Vector3(0f, 0f, 60f);
					this.lightImage.color = this.transparentColor;
					return;
				}
			}
			else if (this.state == SunLightUI.LightState.FADE_IN_1)
			{
				if (this.timer < 4.5f)
				{
					UnityEngine.Color color = this.lightImage.color;
					color.a += UnityEngine.Time.deltaTime / 4.5f;
					this.lightImage.color = color;
					// The turn rate is 60 / 2 / 4.5, about 6.67 degrees per second, so 4.5 seconds
					// covers 30 degrees.
					this.lightImage.transform.localEulerAngles = new UnityEngine.Vector3(0f, 0f, this.lightImage.transform.localEulerAngles.z - UnityEngine.Time.deltaTime * 60f / 2f / 4.5f);
					return;
				}
				this.state = SunLightUI.LightState.FADE_OUT_1;
				this.timer = 0f;
				// Snapping to exact end values removes drift left by uneven frame times.
				this.lightImage.transform.localEulerAngles = new UnityEngine.Vector3(0f, 0f, 30f);
				this.lightImage.color = this.opaqueColor;
				return;
			}
			else if (this.state == SunLightUI.LightState.FADE_OUT_1)
			{
				if (this.timer < 4.5f)
				{
					UnityEngine.Color color2 = this.lightImage.color;
					color2.a -= UnityEngine.Time.deltaTime / 4.5f;
					this.lightImage.color = color2;
					this.lightImage.transform.localEulerAngles = new UnityEngine.Vector3(0f, 0f, this.lightImage.transform.localEulerAngles.z - UnityEngine.Time.deltaTime * 60f / 2f / 4.5f);
					return;
				}
				this.state = SunLightUI.LightState.UN_ACTIVE;
				this.timer = 0f;
				// Integer Random.Range excludes its upper bound, so the scale falls between 0.70
				// and 0.99.
				int num = UnityEngine.Random.Range(70, 100);
				this.lightImage.transform.localEulerAngles = new UnityEngine.Vector3(0f, 0f, 60f);
				this.lightImage.color = this.transparentColor;
				this.lightImage.transform.localScale = (float)num / 100f * UnityEngine.Vector3.one;
			}
		}
	}
}
