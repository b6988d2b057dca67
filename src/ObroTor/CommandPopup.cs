/*
 * Shows a server message popup and runs a follow-up action, chosen from the command id, when the
 * popup is hidden. A lower-priority message is ignored while a higher one is open. Most commands
 * end in OfflineDisconnectGame, which tears down whichever game screen is active and returns to
 * login. SHOW_MARK and CLOSE_POPUP instead call the popup panel.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ObroTor
{
	public class CommandPopup : BasePopup
	{
		private Text messageDisplay_txt;
		private delegate void CommandAction();
		private POPUP_LEVEL_PRIORITY popupPriority = POPUP_LEVEL_PRIORITY.NONE;
		private CommandAction actionCommand;
		private Button CloseMsg_bt;

		private void GetMessageComponent() {
			CloseMsg_bt = MiniDragonUtils.FindChildByName<Button> (this.gameObject, "btn_Close");
			messageDisplay_txt = MiniDragonUtils.FindChildByName<Text> (this.gameObject,"messageDisplay_txt");
			CloseMsg_bt.onClick.AddListener (CloseMsgOnClick);
		}

		void Awake()
		{
			GetMessageComponent ();
		}

		void CloseMsgOnClick()
		{
			Singleton<UIManager>.Instance.PopupPanel.HideCommandPopup ();
		}

		public void Show(string content, COMMAND_SERVER commandId, POPUP_LEVEL_PRIORITY popupPriority = POPUP_LEVEL_PRIORITY.NONE)
		{
			// Returns early when the open popup has a priority set and its underlying enum value
			// is greater than the incoming one. An equal or higher priority replaces the message.
			if (this.popupPriority != POPUP_LEVEL_PRIORITY.NONE && this.popupPriority > popupPriority) {
				return;
			}
			Singleton<UIManager>.Instance.PopupPanel.HideLoading();
			this.popupPriority = popupPriority;
			OnShow ();
			// Cleared before ResolveAction, so a command without a mapping leaves no stale action
			// from an earlier message.
			actionCommand = null;
			messageDisplay_txt.text = content;
			ResolveAction(commandId);
		}

		public override void OnHide ()
		{
			base.OnHide();
			popupPriority = POPUP_LEVEL_PRIORITY.NONE;
			messageDisplay_txt.text = string.Empty;
			// The chosen action runs only here, so closing the popup is what triggers a disconnect
			// or other follow-up.
			if(actionCommand != null)
			{
				actionCommand ();
			}
			actionCommand = null;
		}

		void ResolveAction(COMMAND_SERVER commandId)
		{
			// default(COMMAND_SERVER), the enum's zero value, is treated as the special-game case.
			if (commandId == default(COMMAND_SERVER)) {
				actionCommand = () => ProcessPopupSpecialGame ();
			} else if (commandId == COMMAND_SERVER.LOGIN_ERROR) {
				actionCommand = () => ProcessLoginError ();
			} else if (commandId == COMMAND_SERVER.OTHER_PLAYER_LOGIN) {
				actionCommand = () => ProcessOtherLoginMyAccount ();
			} else if (commandId == COMMAND_SERVER.REGISTER_ERROR) {
				actionCommand = () => ProcessRegisterError (); 
			} else if (commandId == COMMAND_SERVER.KICK_PLAYER_FOR_NOT_ENOUGH_MONEY) {
				actionCommand = () => ProcessNotEnoughMoney ();
			} else if (commandId == COMMAND_SERVER.NOT_ENOUGHT_CONDITION_JOIN_GAME) {
				actionCommand = () => ProcessNotEnoughConditionJoinGame ();
			} else if (commandId == COMMAND_SERVER.BLOCK_USER) {
				actionCommand = () => ProcessBlockUser();
			} else if (commandId == COMMAND_SERVER.SHOW_MARK) {
				actionCommand = () => ProcessShowMark ();
			} else if (commandId == COMMAND_SERVER.CLOSE_POPUP) {
				actionCommand = () => ProcessCloseAllPopup ();
			} else if (commandId == COMMAND_SERVER.KICK_PLAYER) {
				actionCommand = () => ProcessKickPlayer();
			} else if (commandId == COMMAND_SERVER.DISCONNECT_FROM_CLIENT) {
				actionCommand = () => ProcessDisconnectFromClient();
			}
		}

		/// <summary>
		/// Cancels any asset bundle download and tears down the current game if the screen is
		/// INGAME or OFFLINE. It then always shows the login screen.
		/// </summary>
		void OfflineDisconnectGame() {
			if (AssetBundleClientManager.GetInstance().IsUpdating()) {
				AssetBundleClientManager.GetInstance().CancelDownload();
			}
			if (Singleton<ScreenManager>.Instance.currentScreen == SCREEN_CODE.INGAME) {
				Singleton<LightingManager>.Instance.Dispose();
				TouchManager.instance.ChangeAuto(false);
				// Main actor events are cleared before players, fish and bullets are removed and
				// mainActor is set to null, since afterwards it can no longer be reached. Pools
				// are cleared last.
				InGameLogicManager.Instance.bancaGameLogic.mainActor.ClearEventMainActor();
				InGameLogicManager.Instance.bancaGameLogic.actorCollection.RemoveAllPlayer();
				InGameLogicManager.Instance.bancaGameLogic.fishCollection.RemoveALlFish();
				InGameLogicManager.Instance.bancaGameLogic.bulletCollection.RemoveALlBullet();
				InGameLogicManager.Instance.bancaGameLogic.mainActor = null;
				TouchManager.instance.ClearFishTarget(); 
				ObjectPoolManager.Inst.ClearAllPool(0);
			} else if (Singleton<ScreenManager>.Instance.currentScreen == SCREEN_CODE.OFFLINE) {
				Singleton<LightingManager>.Instance.Dispose();
				TouchManager.instance.ChangeAuto(false);
				LogicOffline.Instance.bancaGameLogic.mainActor.ClearEventMainActor();
				LogicOffline.Instance.bancaGameLogic.actorCollection.RemoveAllPlayer();
				LogicOffline.Instance.bancaGameLogic.fishCollection.RemoveALlFish();
				LogicOffline.Instance.bancaGameLogic.bulletCollection.RemoveALlBullet();
				LogicOffline.Instance.bancaGameLogic.mainActor = null;
				TouchManager.instance.ClearFishTarget(); 
				ObjectPoolManager.Inst.ClearAllPool(0);
			}
			Singleton<ScreenManager>.Instance.ShowScreen(SCREEN_CODE.LOGIN);
		}

		void ProcessPopupSpecialGame() {
			OfflineDisconnectGame();
		}

		void ProcessLoginError(){
			OfflineDisconnectGame();
		}
		void ProcessOtherLoginMyAccount(){
			OfflineDisconnectGame();
		}

		void ProcessRegisterError() {
			OfflineDisconnectGame();
		}
		void ProcessNotEnoughMoney() {
			OfflineDisconnectGame();
		}
		void ProcessNotEnoughConditionJoinGame() {
			OfflineDisconnectGame();
		}

		void ProcessBlockUser() {
			OfflineDisconnectGame();
		}

		void ProcessShowMark() {
			ShowMark();
		}

		void ProcessCloseAllPopup() {
			CloseAllPopup();
		}

		void ProcessKickPlayer() {
			OfflineDisconnectGame();
		}

		void ProcessDisconnectFromClient() {
			OfflineDisconnectGame();
		}

		void ShowMark() {
			Singleton<UIManager>.Instance.PopupPanel.ShowMark();
		}

		void CloseAllPopup() {
			Singleton<UIManager>.Instance.PopupPanel.HideAllPopup();
		}
	}
}
