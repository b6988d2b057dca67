/*
 * Popup that exchanges between two currencies, with a CHANGE_GEM tab and a CHANGE_RIK tab. Awake
 * wires every control and reads the preset value lists from the client game config. Show chooses
 * the layout from the current screen, clears the amount and opens a tab. The user types an amount
 * or adds preset values, and SetAmount reformats the field after each change. Confirm checks that
 * the amount is positive and sends the captcha to the server. On success, OnVerifyCaptcha or the
 * WebGL callback sends the exchange request for the current tab and clears the amount. Every tab
 * switch and every verification fetches a fresh captcha behind a loading overlay.
 */
using System;
namespace ObroTor
{
	public class ShopPopup : BasePopup
	{
		private UnityEngine.UI.Button closeButton;
		private UnityEngine.UI.Button confirmButton;
		private UnityEngine.UI.Button changeRikTabButton;
		private UnityEngine.UI.Button changeGemTabButton;
		private UnityEngine.UI.Button clearButton;
		private UnityEngine.UI.Button refreshCaptchaButton;
		private UnityEngine.UI.InputField amountInput;
		private UnityEngine.UI.InputField captchaInput;
		private TLNCaptchaHelper captchaHelper;
		private UnityEngine.UI.Button[] valueButtons;
		private UnityEngine.UI.Text[] valueTexts;
		private UnityEngine.UI.Image changeRikTabImage;
		private UnityEngine.UI.Image changeGemTabImage;
		private UnityEngine.UI.Image ingameImage;
		private UnityEngine.UI.RawImage captchaImage;
		private UnityEngine.UI.Text noticeText;
		private UnityEngine.Sprite gemTabActiveSprite;
		private UnityEngine.Sprite gemTabInactiveSprite;
		private UnityEngine.Sprite rikTabActiveSprite;
		private UnityEngine.Sprite rikTabInactiveSprite;
		/// <summary>
		/// Presets for the CHANGE_GEM tab; indexed by preset button position, so it needs at least
		/// as many entries as valueButtons.
		/// </summary>
		private int[] rikToGemValues;
		/// <summary>
		/// Presets for the CHANGE_RIK tab, indexed the same way as rikToGemValues.
		/// </summary>
		private int[] gemToRikValues;
		[UnityEngine.HideInInspector]
		public bool isViewer;
		/// <summary>
		/// Chooses both the preset list and which exchange request is sent; the tab methods set it
		/// to CHANGE_GEM or CHANGE_RIK only.
		/// </summary>
		private SHOP_STATE state;
		private long amount;
		public void CreateReference()
		{
			this.closeButton = MiniDragonUtils.FindChildByName<UnityEngine.UI.Button>(base.gameObject, StringDecryptor.Decrypt(611286426));
			this.closeButton.onClick.AddListener(new UnityEngine.Events.UnityAction(this.OnClose));
			this.confirmButton = MiniDragonUtils.FindChildByName<UnityEngine.UI.Button>(base.gameObject, StringDecryptor.Decrypt(611305365));
			this.confirmButton.onClick.AddListener(new UnityEngine.Events.UnityAction(this.OnConfirm));
			this.changeRikTabButton = MiniDragonUtils.FindChildByName<UnityEngine.UI.Button>(base.gameObject, StringDecryptor.Decrypt(611305348));
			this.changeRikTabButton.onClick.AddListener(new UnityEngine.Events.UnityAction(this.ShowChangeRik));
			this.changeRikTabImage = this.changeRikTabButton.GetComponent<UnityEngine.UI.Image>();
			this.changeGemTabButton = MiniDragonUtils.FindChildByName<UnityEngine.UI.Button>(base.gameObject, StringDecryptor.Decrypt(611305439));
			this.changeGemTabButton.onClick.AddListener(new UnityEngine.Events.UnityAction(this.ShowChangeGem));
			this.changeGemTabImage = this.changeGemTabButton.GetComponent<UnityEngine.UI.Image>();
			this.ingameImage = MiniDragonUtils.FindChildByName<UnityEngine.UI.Image>(base.gameObject, StringDecryptor.Decrypt(611303479));
			this.clearButton = MiniDragonUtils.FindChildByName<UnityEngine.UI.Button>(base.gameObject, StringDecryptor.Decrypt(611303451));
			this.clearButton.onClick.AddListener(new UnityEngine.Events.UnityAction(this.ClearAmount));
			this.refreshCaptchaButton = MiniDragonUtils.FindChildByName<UnityEngine.UI.Button>(base.gameObject, StringDecryptor.Decrypt(611303431));
			this.refreshCaptchaButton.onClick.AddListener(new UnityEngine.Events.UnityAction(this.RefreshCaptcha));
			this.captchaImage = MiniDragonUtils.FindChildByName<UnityEngine.UI.RawImage>(base.gameObject, StringDecryptor.Decrypt(611271689));
			this.noticeText = MiniDragonUtils.FindChildByName<UnityEngine.UI.Text>(base.gameObject, StringDecryptor.Decrypt(611303532));
			this.amountInput = MiniDragonUtils.FindChildByName<UnityEngine.UI.InputField>(base.gameObject, StringDecryptor.Decrypt(611303509));
			// Both typing and finishing an edit reparse and reformat the field.
			this.amountInput.onValueChanged.AddListener(new UnityEngine.Events.UnityAction<string>(this.OnAmountChanged));
			this.amountInput.onEndEdit.AddListener(new UnityEngine.Events.UnityAction<string>(this.OnAmountChanged));
			this.captchaInput = MiniDragonUtils.FindChildByName<UnityEngine.UI.InputField>(base.gameObject, StringDecryptor.Decrypt(611277757));
			UnityEngine.Transform transform = base.transform.Find(StringDecryptor.Decrypt(611303489));
			// Buttons and texts are collected separately from one container, and later paired by
			// index, so the container's text order must follow its button order.
			this.valueButtons = transform.GetComponentsInChildren<UnityEngine.UI.Button>();
			this.valueTexts = transform.GetComponentsInChildren<UnityEngine.UI.Text>();
			for (int i = 0; i < this.valueButtons.Length; i++)
			{
				// Copied per iteration so each lambda keeps its own index; a for loop variable is
				// shared by all closures, and without the copy every button would use the final
				// value, which is past the end of the arrays.
				int index = i;
				this.valueButtons[index].onClick.AddListener(() => this.AddValue(index));
			}
			this.gemTabActiveSprite = PrefabManager.LoadPopupSprite(StringDecryptor.Decrypt(611319613));
			this.gemTabInactiveSprite = PrefabManager.LoadPopupSprite(StringDecryptor.Decrypt(611319591));
			this.rikTabActiveSprite = PrefabManager.LoadPopupSprite(StringDecryptor.Decrypt(611319625));
			this.rikTabInactiveSprite = PrefabManager.LoadPopupSprite(StringDecryptor.Decrypt(611319731));
			this.rikToGemValues = Fishing2ApiConfig.Instance.gameData.ClientGameConfig.ListShopValueRiktoGem;
			this.gemToRikValues = Fishing2ApiConfig.Instance.gameData.ClientGameConfig.ListShopValueGemtorik;
			MyLocalization.GetLocalize(base.gameObject, StringDecryptor.Decrypt(611303598), StringDecryptor.Decrypt(611303675));
			MyLocalization.GetLocalize(base.gameObject, StringDecryptor.Decrypt(611303647), StringDecryptor.Decrypt(611303675));
			MyLocalization.GetLocalize(base.gameObject, StringDecryptor.Decrypt(611303732), StringDecryptor.Decrypt(611303714));
			MyLocalization.GetLocalize(base.gameObject, StringDecryptor.Decrypt(611303680), StringDecryptor.Decrypt(611303776));
			MiniDragonUtils.FindChildByName<UnityEngine.UI.Text>(base.gameObject, StringDecryptor.Decrypt(611303751)).text = Singleton<GateGameTranslate>.Instance.GetTextTabCashOutInShop();
			MiniDragonUtils.FindChildByName<UnityEngine.UI.Text>(base.gameObject, StringDecryptor.Decrypt(611303827)).text = Singleton<GateGameTranslate>.Instance.GetTextChangeBalanceInShop();
		}
		private void Awake()
		{
			this.CreateReference();
		}
		public void Show(SHOP_STATE shopState)
		{
			base.OnShow();
			// In game, the tab rows are hidden and the in-game image is shown, so the opened tab
			// cannot be switched.
			if (Singleton<ScreenManager>.Instance.currentScreen == SCREEN_CODE.INGAME)
			{
				this.ingameImage.gameObject.SetActive(true);
				this.changeGemTabButton.transform.parent.gameObject.SetActive(false);
				this.changeRikTabButton.transform.parent.gameObject.SetActive(false);
			}
			else
			{
				this.ingameImage.gameObject.SetActive(false);
				this.changeGemTabButton.transform.parent.gameObject.SetActive(true);
				this.changeRikTabButton.transform.parent.gameObject.SetActive(true);
			}
			this.ClearAmount();
			// VIEWER opens the gem tab but marks the popup as a viewer; any other state opens no
			// tab.
			if (shopState == SHOP_STATE.CHANGE_GEM)
			{
				this.isViewer = false;
				this.ShowChangeGem();
				return;
			}
			if (shopState == SHOP_STATE.CHANGE_RIK)
			{
				this.isViewer = false;
				this.ShowChangeRik();
				return;
			}
			if (shopState == SHOP_STATE.VIEWER)
			{
				this.isViewer = true;
				this.ShowChangeGem();
			}
		}
		private void ShowChangeRik()
		{
			// Each tab switch requests a new captcha and discards the typed code.
			this.RefreshCaptcha();
			this.state = SHOP_STATE.CHANGE_RIK;
			this.ClearAmount();
			for (int i = 0; i < this.valueButtons.Length; i++)
			{
				this.valueTexts[i].text = AppUtils.formatMoney4((long)this.gemToRikValues[i]);
			}
			this.changeRikTabImage.sprite = this.rikTabActiveSprite;
			this.changeGemTabImage.sprite = this.gemTabInactiveSprite;
			this.noticeText.text = Singleton<GateGameTranslate>.Instance.GetTextNoticeInShop();
		}
		private void ShowChangeGem()
		{
			this.RefreshCaptcha();
			this.state = SHOP_STATE.CHANGE_GEM;
			this.ClearAmount();
			for (int i = 0; i < this.valueButtons.Length; i++)
			{
				this.valueTexts[i].text = AppUtils.formatMoney4((long)this.rikToGemValues[i]);
			}
			this.changeRikTabImage.sprite = this.rikTabInactiveSprite;
			this.changeGemTabImage.sprite = this.gemTabActiveSprite;
			this.noticeText.text = string.Format(MyLocalization.GetText(StringDecryptor.Decrypt(611262285)), AppUtils.formatMoney4(Fishing2ApiConfig.Instance.gameData.ClientGameConfig.RikMinToExchangeToGem));
		}
		private void ClearAmount()
		{
			this.amount = 0L;
			this.amountInput.text = string.Empty;
		}
		private void RefreshCaptcha()
		{
			this.captchaInput.text = string.Empty;
			// Tints the image while the captcha loads; OnCaptchaLoaded restores white.
			this.captchaImage.color = new UnityEngine.Color(0.55f, 0.85f, 0.93f);
			// The loading overlay is hidden by OnCaptchaLoaded, or OnCaptchaTimeout fires if the
			// captcha does not arrive.
			Singleton<UIManager>.Instance.PopupPanel.ShowLoading(new Action(this.OnCaptchaTimeout));
			BDontDestroySingleton<GameManager>.Instance.Connector.GetMiniDragonCaptcha(new Action<UnityEngine.Texture2D>(this.OnCaptchaLoaded));
		}
		private void AddValue(int index)
		{
			try
			{
				// Text that fails to parse, including an empty field, falls to the catch and the
				// sum restarts from zero. Example: empty field and a preset of 500 gives an amount
				// of 0 + 500 = 500.
				string input = this.amountInput.text.Replace(StringDecryptor.Decrypt(611284317), string.Empty);
				this.amount = long.Parse(input);
			}
			catch
			{
				this.amount = 0L;
			}
			// The preset list is picked by the current tab; any other state adds nothing and
			// leaves the field untouched.
			if (this.state == SHOP_STATE.CHANGE_GEM)
			{
				this.amount += (long)this.rikToGemValues[index];
				this.SetAmount(this.amount);
				return;
			}
			if (this.state == SHOP_STATE.CHANGE_RIK)
			{
				this.amount += (long)this.gemToRikValues[index];
				this.SetAmount(this.amount);
			}
		}
		private void OnConfirm()
		{
			try
			{
				string captchaCode = this.captchaInput.text;
				string input = this.amountInput.text.Replace(StringDecryptor.Decrypt(611284317), string.Empty);
				long num = long.Parse(input);
				// A zero or negative amount stops here without a server call; a parse failure, for
				// example on an empty field, reaches the catch and shows the same message.
				if (num <= 0L)
				{
					Singleton<UIManager>.Instance.PopupPanel.ShowCommandPopup(MyLocalization.GetText(StringDecryptor.Decrypt(611262097)), COMMAND_SERVER.NONE, POPUP_LEVEL_PRIORITY.NONE);
				}
				else
				{
					// This overlay is hidden by OnVerifyCaptcha when the server answers.
					Singleton<UIManager>.Instance.PopupPanel.ShowLoading(null);
					BDontDestroySingleton<GameManager>.Instance.Connector.MiniDragonVerifyCaptcha(captchaCode, new Action<ResponseData>(this.OnVerifyCaptcha));
				}
			}
			catch
			{
				Singleton<UIManager>.Instance.PopupPanel.HideLoading();
				Singleton<UIManager>.Instance.PopupPanel.ShowCommandPopup(MyLocalization.GetText(StringDecryptor.Decrypt(611262097)), COMMAND_SERVER.NONE, POPUP_LEVEL_PRIORITY.NONE);
			}
		}
		/// <summary>
		/// Handles verification that arrives as a JSON string; it follows the same steps as
		/// OnVerifyCaptcha but checks the status flag and shows its Description on failure.
		/// </summary>
		public void CallBackVerifyShopWebGl(string result)
		{
			ResponseValidateCaptCha responseValidateCaptCha = Newtonsoft.Json.JsonConvert.DeserializeObject<ResponseValidateCaptCha>(result);
			this.RefreshCaptcha();
			if (!responseValidateCaptCha.status)
			{
				Singleton<UIManager>.Instance.PopupPanel.ShowCommandPopup(responseValidateCaptCha.Description, COMMAND_SERVER.NONE, POPUP_LEVEL_PRIORITY.NONE);
				return;
			}
			string input = this.amountInput.text.Replace(StringDecryptor.Decrypt(611284317), string.Empty);
			long num = long.Parse(input);
			// Any state other than CHANGE_GEM sends the gem-to-rik request.
			if (this.state == SHOP_STATE.CHANGE_GEM)
			{
				this.SendRequestChangeRikToGem(num);
			}
			else
			{
				this.SendRequestChangeGemToRik(num);
			}
			this.ClearAmount();
		}
		private void OnVerifyCaptcha(ResponseData response)
		{
			Singleton<UIManager>.Instance.PopupPanel.HideLoading();
			// The captcha is refreshed before the result is checked, so a new one is fetched
			// whether or not verification passed.
			this.RefreshCaptcha();
			if (!AppUtils.CheckErrorFromServerAPI(response, COMMAND_SERVER.NONE, true))
			{
				return;
			}
			// The amount is read from the field again at this point, not from the amount field.
			string input = this.amountInput.text.Replace(StringDecryptor.Decrypt(611284317), string.Empty);
			long num = long.Parse(input);
			if (this.state == SHOP_STATE.CHANGE_GEM)
			{
				this.SendRequestChangeRikToGem(num);
			}
			else
			{
				this.SendRequestChangeGemToRik(num);
			}
			this.ClearAmount();
		}
		/// <summary>
		/// Hides an open command popup first, so that no message stays on screen after the shop is
		/// gone.
		/// </summary>
		private void OnClose()
		{
			if (Singleton<UIManager>.Instance.PopupPanel.CheckStatusShowCommandPopup())
			{
				Singleton<UIManager>.Instance.PopupPanel.HideCommandPopup();
			}
			Singleton<UIManager>.Instance.PopupPanel.HideShopPopup();
		}
		/// <summary>
		/// Parses the field text rather than the argument; failures are ignored and the amount
		/// keeps its previous value.
		/// </summary>
		private void OnAmountChanged(string money)
		{
			try
			{
				string input = this.amountInput.text.Replace(StringDecryptor.Decrypt(611284317), string.Empty);
				this.amount = long.Parse(input);
				this.SetAmount(this.amount);
			}
			catch
			{
			}
		}
		/// <summary>
		/// Switches to Standard content type before assigning the formatted text, so integer
		/// validation does not filter it, then restores IntegerNumber and puts the caret at the
		/// end. Assigning the text fires onValueChanged and re-enters OnAmountChanged; that pass
		/// produces the same text, so no further change event follows.
		/// </summary>
		private void SetAmount(long money)
		{
			this.amount = money;
			this.amountInput.contentType = UnityEngine.UI.InputField.ContentType.Standard;
			this.amountInput.textComponent.text = AppUtils.formatMoney4(money);
			this.amountInput.text = AppUtils.formatMoney4(money);
			this.amountInput.contentType = UnityEngine.UI.InputField.ContentType.IntegerNumber;
			this.amountInput.MoveTextEnd(false);
		}
		public void SendRequestChangeRikToGem(long num)
		{
			// The amount goes under key 1 of the request parameters.
			System.Collections.Generic.Dictionary<byte, object> dictionary = new System.Collections.Generic.Dictionary<byte, object>();
			dictionary[1] = num;
			SendRequest.MST_Client_Exchange_Rik_To_Gem(dictionary);
		}
		public void SendRequestChangeGemToRik(long num)
		{
			// The amount goes under key 1 of the request parameters, the same layout as the
			// rik-to-gem request.
			System.Collections.Generic.Dictionary<byte, object> dictionary = new System.Collections.Generic.Dictionary<byte, object>();
			dictionary[1] = num;
			SendRequest.MST_Client_Exchange_Gem_To_Rik(dictionary);
		}
		private void OnCaptchaTimeout()
		{
			// Runs when the captcha load exceeds the loading overlay's wait; the message carries
			// the CLOSE_POPUP command.
			Singleton<UIManager>.Instance.PopupPanel.ShowCommandPopup(MyLocalization.GetText(StringDecryptor.Decrypt(611261981)), COMMAND_SERVER.CLOSE_POPUP, POPUP_LEVEL_PRIORITY.NONE);
		}
		private void OnCaptchaLoaded(UnityEngine.Texture2D icon)
		{
			Singleton<UIManager>.Instance.PopupPanel.HideLoading();
			// White removes the loading tint so the texture shows in its own colors.
			this.captchaImage.color = UnityEngine.Color.white;
			this.captchaImage.texture = icon;
		}
	}
}
