using Lean;
using UnityEngine;
using UnityEngine.UI;

namespace ObroTor {
	public class MyLocalization {
		public static ELanguage language;

		public static Text GetLocalize(GameObject root, string objName, string key) {
			Text text = MiniDragonUtils.FindChildByName<Text>(root, objName);
			// Only the TORDARIX merchant gets translated text; otherwise the label keeps its
			// existing text.
			if (CONFIG.Merchant == MERCHANT.TORDARIX) {
				text.text = Lean.LeanLocalization.GetTranslationText(key);
			}
			return text;
		}

		public static string GetText(string key) {
			if (CONFIG.Merchant == MERCHANT.TORDARIX) {
				return Lean.LeanLocalization.GetTranslationText(key);
			}
			// Other merchants read text from TextManager instead of Lean Localization.
			return TextManager.GetText(key);
		}

		public static void SetupLanguage(ELanguage lang) {
			if (lang == ELanguage.Eng) {
				LeanLocalization.GetInstance().SetLanguage("English");
			} else if (lang == ELanguage.Vni) {
				LeanLocalization.GetInstance().SetLanguage("Vietnamese");
			} else {
				LeanLocalization.GetInstance().SetLanguage("Myanmar");
			}
			// The lobby panel may not exist yet, so its texts refresh only when it does.
			if (Singleton<UIManager>.Instance.LobbyPanel != null) {
				Singleton<UIManager>.Instance.LobbyPanel.UpdateTextLocalization();
			}
		}
	}
}
