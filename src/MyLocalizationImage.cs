/*
 * Sets the Image sprite from the translation's object cast as Sprite, or from the fallback when
 * allowed, then always resizes to native size.
 */
using Lean;
using UnityEngine;
using UnityEngine.UI;

public class MyLocalizationImage : LeanLocalizedImage
{
	public override void UpdateTranslation(LeanTranslation name)
	{
		Image component = GetComponent<Image>();
		if (name != null && name.Object != null)
		{
			component.sprite = name.Object as Sprite;
		}
		else if (AllowFallback)
		{
			component.sprite = FallbackSprite;
		}
		component.SetNativeSize();
	}
}
