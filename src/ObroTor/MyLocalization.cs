/*
 * Keeps the current language and the chat box's constants, and routes each text lookup by
 * merchant: TORDARIX reads Lean localization and any other merchant reads TextManager.
 * SetupLanguage switches the Lean language and then refreshes the lobby panel's texts when that
 * panel exists.
 */
using Lean;
using UnityEngine;
using UnityEngine.UI;

namespace ObroTor {
	public class MyLocalization {
		public static ELanguage language;

		// The chat box: the separator after a name, the labels of its six quick chats (the
		// children that hold them), and the colour tags of names and amounts, open and closed.
		public const string MSG_Enter = ": ";
		public const string MSG_WitchingHour = "btnPreChat1/Text";
		public const string MSG_UnbelievableJoy = "btnPreChat2/Text";
		public const string MSG_VeryWild = "btnPreChat3/Text";
		public const string MSG_AwesomeVerySmart = "btnPreChat4/Text";
		public const string MSG_BestOfLuck = "btnPreChat5/Text";
		public const string MSG_Xito = "btnPreChat6/Text";
		public const string SPACE = " ";
		public const string POW_END = "</color>";
		public const string PLAYER_INTRO_POW = "<color=#FFD800>";
		/// <summary>
		/// The eight-digit forms add an alpha of 99 hex, about 60% opaque, to the colour of the
		/// matching six-digit tag; for example, #7FE1FF becomes #7FE1FF99.
		/// </summary>
		public const string COLOR_NAME_PLAYER_CHAT_POW = "<color=#FFD80099>";
		public const string COLOR_NAME_OTHER_PLAYER_CHAT_POW = "<color=#7FE1FF>";
		public const string COLOR_NAME_OTHER_PLAYER_HIDE = "<color=#7FE1FF99>";
		public const string COLOR_NAME_TAKE_JACKPOT_POW = "<color=#FF3C3C>";
		public const string COLOR_NAME_TAKE_JACKPOT_HIDE = "<color=#FF3C3C99>";
		public const string COLOR_NAME_KILL_BIG_FISH = "<color=#FF9C00>";
		public const string COLOR_NAME_KILL_BIG_FISH_HIDE = "<color=#FF9C0099>";
		public const string COLOR_NAME_CHANGE_NAME_POW = "<color=#9CFF6B>";
		public const string COLOR_NAME_CHANGE_NAME_HIDE = "<color=#9CFF6B99>";
		public const string COLOR_NAME_ELECTRIC_FISH = "<color=#C86BFF>";

		/// <summary>
		/// Finds the Text under root by a path such as MSG_BestOfLuck's and returns it, so callers
		/// keep the reference whether or not it was translated.
		/// </summary>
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
			return TextManager.GetText(key);
		}

		public static void SetupLanguage(ELanguage lang) {
			if (lang == ELanguage.Eng) {
				LeanLocalization.GetInstance().SetLanguage("English");
			} else if (lang == ELanguage.Vni) {
				LeanLocalization.GetInstance().SetLanguage("Vietnamese");
			} else {
				// Any value other than Eng or Vni selects Myanmar.
				LeanLocalization.GetInstance().SetLanguage("Myanmar");
			}
			// The lobby refresh runs after the language is set, so it reads the new translations;
			// without a lobby panel nothing is refreshed here.
			if (Singleton<UIManager>.Instance.LobbyPanel != null) {
				Singleton<UIManager>.Instance.LobbyPanel.UpdateTextLocalization();
			}
		}
	}
}
