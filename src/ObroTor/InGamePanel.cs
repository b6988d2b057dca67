using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace ObroTor
{
	/// <summary>
	/// The in-game screen over the table: room, jackpot, items, the x2 energy bar and box, the
	/// viewer's panels, the room notice, the chat box and the buttons of the popups.
	/// </summary>
	public class InGamePanel : MonoBehaviour
	{
		private Text roomText;
		private Text jackpotText;
		private Text jackpotRateText;
		private Text versionText;
		private Text itemTargetText;
		private Text itemFrozenText;
		private Image energyX2Image;
		private GameObject boxX2;
		private Text boxX2TimeText;
		private GameObject shiningEffect;
		private GameObject luckyEnergyEffect;
		private Image itemTargetCooldown;
		private GameObject viewerPanel;
		private GameObject viewerBuyPanel;
		private RoomNotify roomNotify;
		private ChatUI chatUI;
		private bool buttonsReady;
		private Coroutine boxX2Countdown;
		[HideInInspector]
		public Text textTestData;

		private void Awake()
		{
			roomText = MiniDragonUtils.FindChildByName<Text>(gameObject, "TxtRoom");
			jackpotText = MiniDragonUtils.FindChildByName<Text>(gameObject, "TxtJackpot");
			jackpotRateText = MiniDragonUtils.FindChildByName<Text>(gameObject, "TxtJackpotRate");
			versionText = MiniDragonUtils.FindChildByName<Text>(gameObject, "TxtVersion");
			itemTargetText = MiniDragonUtils.FindChildByName<Text>(gameObject, "TxtItemTarget");
			itemFrozenText = MiniDragonUtils.FindChildByName<Text>(gameObject, "TxtItemFrozen");
			itemTargetCooldown = MiniDragonUtils.FindChildByName<Image>(gameObject, "ImgItemTargetCooldown");
			energyX2Image = MiniDragonUtils.FindChildByName<Image>(gameObject, "ImgEnergyX2");
			boxX2 = MiniDragonUtils.FindChildByName<Image>(gameObject, "BoxX2").gameObject;
			boxX2TimeText = MiniDragonUtils.FindChildByName<Text>(boxX2, "TxtTime");
			shiningEffect = MiniDragonUtils.FindChildByName<Image>(gameObject, "EffectShining").gameObject;
			luckyEnergyEffect = MiniDragonUtils.FindChildByName<Image>(gameObject, "EffectLuckyEnergy").gameObject;
			viewerPanel = MiniDragonUtils.FindChildByName<Image>(gameObject, "Viewer").gameObject;
			viewerBuyPanel = MiniDragonUtils.FindChildByName<Image>(gameObject, "ViewerBuy").gameObject;
			textTestData = MiniDragonUtils.FindChildByName<Text>(gameObject, "TxtTestData");
			roomNotify = MiniDragonUtils.FindChildByName<RoomNotify>(gameObject, "RoomNotify");
			roomNotify.Hide();
			chatUI = MiniDragonUtils.FindChildByName<ChatUI>(gameObject, "ChatUI");
			chatUI.SetupChat();
			boxX2.SetActive(false);
			shiningEffect.SetActive(false);
			luckyEnergyEffect.SetActive(false);
			energyX2Image.fillAmount = 0f;
		}

		/// <summary>
		/// Wires the buttons once; a later join finds them wired.
		/// </summary>
		public void SetupButtonInGame()
		{
			if (buttonsReady) return;
			buttonsReady = true;
			Listen("BtnBack", ClickBackBtnHandle);
			Listen("BtnSetting", () => Singleton<UIManager>.Instance.PopupPanel.ShowSettingPopup());
			Listen("BtnHelp", () => { if (AppUtils.CheckFunction(Fishing2ApiConfig.Instance.gameData.GameFeature.HelpStatus)) Singleton<UIManager>.Instance.PopupPanel.ShowHelpPopup(); });
			Listen("BtnShop", () => Singleton<UIManager>.Instance.PopupPanel.ShowShopPopup(SHOP_STATE.CHANGE_GEM));
			Listen("ViewerBuy/BtnBuy", () => Singleton<UIManager>.Instance.PopupPanel.ShowShopPopup(SHOP_STATE.VIEWER));
			Listen("BtnItemTarget", UseItemTarget);
			Listen("BoxX2", () => SendRequest.MST_Client_Request_Double_Money_Popup(new Dictionary<byte, object>()));
		}

		/// <summary>
		/// The auto-aim item: the server starts a turn when the player has one; offline, the
		/// demo's own count does.
		/// </summary>
		private void UseItemTarget()
		{
			if (Singleton<ScreenManager>.Instance.currentScreen == SCREEN_CODE.OFFLINE)
			{
				Singleton<CheckLogicOffline>.Instance.StartEventTarget();
				return;
			}
			SendRequest.MST_Client_Request_Use_Target_Item(new Dictionary<byte, object>());
		}

		/// <summary>
		/// Back in the game after a pause, the table is asked again, as it may have changed.
		/// </summary>
		private void OnApplicationPause(bool pause)
		{
			if (!pause && Singleton<ScreenManager>.Instance.currentScreen == SCREEN_CODE.INGAME)
			{
				SendRequest.MST_Client_Update_Info_Reconnect(new Dictionary<byte, object>());
			}
		}

		private void Listen(string buttonName, UnityEngine.Events.UnityAction action)
		{
			MiniDragonUtils.FindChildByName<Button>(gameObject, buttonName).onClick.AddListener(action);
		}

		public void SetupShowVersion()
		{
			versionText.text = Application.version;
		}

		public void SetRoomInfo(RoomProperties roomProperties)
		{
			roomText.text = roomProperties.string_gameTypeName + " #" + roomProperties.string_roomId + " - " + roomProperties.string_money;
			chatUI.ClearAllChat();
		}

		public void UpdateValueJackpot(long value)
		{
			jackpotText.text = AppUtils.formatMoney4(value);
		}

		/// <summary>
		/// The share of each shot of the gun that feeds the jackpot, as the help page shows it.
		/// </summary>
		public void UpdateRatiusJackpot(int gunId)
		{
			jackpotRateText.text = (Fishing2ApiConfig.Instance.gameData.JackpotTakeRatePerGun[gunId - 1] / 1000f).ToString() + "%";
		}

		public void UpdateNumberItemTargetInGame(int number)
		{
			itemTargetText.text = number.ToString();
		}

		public void ChangeNumberItemText(ITEM_TYPE itemType, int number)
		{
			if (itemType == ITEM_TYPE.TARGET)
			{
				itemTargetText.text = number.ToString();
			}
			else if (itemType == ITEM_TYPE.FROZEN)
			{
				itemFrozenText.text = number.ToString();
			}
		}

		/// <summary>
		/// The energy bar towards the x2 gamble, from 0 to 1.
		/// </summary>
		public void UpdateEnergyX2(float energy)
		{
			energyX2Image.fillAmount = Mathf.Clamp01(energy);
		}

		public void ShowBoxX2(int time)
		{
			boxX2.SetActive(true);
			if (boxX2Countdown != null) StopCoroutine(boxX2Countdown);
			boxX2Countdown = StartCoroutine(CountBoxX2(time));
		}

		private System.Collections.IEnumerator CountBoxX2(int time)
		{
			for (int left = time; left > 0; left--)
			{
				boxX2TimeText.text = left.ToString();
				yield return new WaitForSeconds(1f);
			}
			HideBoxX2();
		}

		public void HideBoxX2()
		{
			if (boxX2Countdown != null) StopCoroutine(boxX2Countdown);
			boxX2Countdown = null;
			boxX2.SetActive(false);
		}

		public void ActiveShiningEffect(bool isActive)
		{
			shiningEffect.SetActive(isActive);
		}

		/// <summary>
		/// A spark flies from the killed fish to the energy bar.
		/// </summary>
		public void EffectLuckyEnergy(Vector3 position)
		{
			luckyEnergyEffect.SetActive(true);
			TweenManager.Instance.PlayTween(luckyEnergyEffect.transform, TWEEN_TYPE.position, position, energyX2Image.transform.position, 0.5f, false);
		}

		public void ShowEffectCooldownItemTarget()
		{
			itemTargetCooldown.fillAmount = 1f;
		}

		public void ChangeEndTargetTurnInGame()
		{
			itemTargetCooldown.fillAmount = 0f;
		}

		public void SetupUIViewer(bool isViewer)
		{
			viewerPanel.SetActive(isViewer);
			chatUI.SetChatUIViewer(!isViewer);
		}

		public void SetupUIViewerIsBuy(bool isViewer)
		{
			viewerBuyPanel.SetActive(isViewer);
		}

		public void ShowRoomNotify(string message)
		{
			roomNotify.ShowNotify(message);
		}

		public void ShowMessengerChat(string name, string message, bool isPlayer)
		{
			chatUI.ShowMessengerChat(name, message, isPlayer);
		}

		/// <summary>
		/// A notice of a win: message is the reward, peerId the winner.
		/// </summary>
		public void ShowMessengerServerNotify(string message, int peerId, NOTIFICATION_TYPE type)
		{
			Actor actor = InGameLogicManager.Instance.bancaGameLogic.actorCollection.GetActorByPlayerId(peerId);
			string name = actor == null ? string.Empty : actor.ActorProperties.nickName;
			chatUI.ShowMessengerNotify((int)long.Parse(message), name, type);
		}

		/// <summary>
		/// The shares are the seats' (seat 1 first); the player stakes its own.
		/// </summary>
		public void ShowDoubleBetPopup(long[] sharedMoneyAmounts, bool[] otherActorsResponse)
		{
			int seat = InGameLogicManager.Instance.bancaGameLogic.GetMainActorSittingId();
			long share = seat >= 1 && seat <= sharedMoneyAmounts.Length ? sharedMoneyAmounts[seat - 1] : 0;
			Singleton<UIManager>.Instance.PopupPanel.ShowDoubleRewardPopup(sharedMoneyAmounts, otherActorsResponse,
				bet => SendRequest.MST_Client_Request_Double_Money(new Dictionary<byte, object> { { 1, bet } }), (int)share);
		}

		/// <summary>
		/// Back from the table asks, then leaves the room (or the offline demo).
		/// </summary>
		public void ClickBackBtnHandle()
		{
			if (Singleton<ScreenManager>.Instance.currentScreen == SCREEN_CODE.OFFLINE)
			{
				Singleton<UIManager>.Instance.PopupPanel.ShowConfirmPopup(MyLocalization.GetText("confirm_leave_room"),
					() => LogicOffline.Instance.EndGame());
				return;
			}
			Singleton<UIManager>.Instance.PopupPanel.ShowConfirmPopup(MyLocalization.GetText("confirm_leave_room"),
				() => SendRequest.MST_Client_Leave_Room());
		}
	}
}
