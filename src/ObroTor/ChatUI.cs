/*
 * Drives an in-game chat box. It finds its child widgets by name, sends typed or quick-chat
 * messages through SendRequest, and renders two bounded histories, player chat and server notices,
 * into one Text. SetupChat has to run first, because it is the only path that fills the widget
 * fields and creates both lists used by Update and every display method. Showing and hiding go
 * through the toggle, whose value change calls back into ToggleChat. Each switch re-renders the
 * text, because name colours depend on isShowBoxChat.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace ObroTor {
	public class ChatUI : MonoBehaviour {
		private InputField msgInput_ipf;
		private Text msgList_txt;
		private Button btnEnter_bt;
		private Toggle btnTogle_tg;
		private Image imgBoxChatHide_img;
		private Image imgBoxChatShow_img;
		/// <summary>
		/// The most lines shown at once across both histories, and also the length each history
		/// reaches before its oldest entry is dropped.
		/// </summary>
		private int maxListChat_int = 9;
		/// <summary>
		/// When the histories together exceed the line budget, notices are cut to this many lines
		/// if player chat has enough lines to fill the rest.
		/// </summary>
		private int maxSizeNodeChat_int = 4;
		[HideInInspector]
		public bool isShowBoxChat;
		private List<ChatData> listNodeNotify;
		private List<ChatData> listNodeUserChat;
		Button[] btnPreChats = new Button[6];
		/// <summary>
		/// Seconds since the last typed message was sent. It grows every frame and must reach 1
		/// before BtnEnter_Onclick sends again.
		/// </summary>
		private float timeDelayEnter = 0;
		private Image imgBackgroundImage;

		public ChatUI() {
		}

		private void Awake() {
		}

		private void InitChatUI() {
			msgInput_ipf = MiniDragonUtils.FindChildByName<InputField>(gameObject, "MsgInput_ipf");
			msgList_txt = MiniDragonUtils.FindChildByName<Text>(gameObject, "MsgList_txt");
			imgBoxChatShow_img = MiniDragonUtils.FindChildByName<Image>(gameObject, "IMG_bg_show");
			imgBoxChatHide_img = MiniDragonUtils.FindChildByName<Image>(gameObject, "IMG_bg_hide");;
			btnEnter_bt = MiniDragonUtils.FindChildByName<Button>(gameObject, "btn_Enter");
			btnEnter_bt.onClick.AddListener(BtnEnter_Onclick);
			btnTogle_tg = MiniDragonUtils.FindChildByName<Toggle>(gameObject, "btnToggle");
			btnTogle_tg.onValueChanged.AddListener(BtnToggle_Onclick);
			imgBackgroundImage = MiniDragonUtils.FindChildByName<Image>(gameObject, "ImageBackground");
			for (int i = 0; i < 6; i++) {
				// A per-iteration copy is needed because a C# for variable is shared, so capturing
				// i directly would make every button call BtnPreChat(6).
				int index = i;
				btnPreChats[i] = MiniDragonUtils.FindChildByName<Button>(gameObject, "btnPreChat" + (i + 1).ToString());
				btnPreChats[i].onClick.AddListener(() => BtnPreChat(index));
			}
			MyLocalization.GetLocalize(gameObject, MyLocalization.MSG_Enter, LocalizationKeys.MSG_Enter);
			MyLocalization.GetLocalize(gameObject, MyLocalization.MSG_WitchingHour, LocalizationKeys.MSG_WitchingHour);
			MyLocalization.GetLocalize(gameObject, MyLocalization.MSG_UnbelievableJoy, LocalizationKeys.MSG_UnbelievableJoy);
			MyLocalization.GetLocalize(gameObject, MyLocalization.MSG_VeryWild, LocalizationKeys.MSG_VeryWild);
			MyLocalization.GetLocalize(gameObject, MyLocalization.MSG_AwesomeVerySmart, LocalizationKeys.MSG_AwesomeVerySmart);
			MyLocalization.GetLocalize(gameObject, MyLocalization.MSG_BestOfLuck, LocalizationKeys.MSG_BestOfLuck);
			MyLocalization.GetLocalize(gameObject, MyLocalization.MSG_Xito, LocalizationKeys.MSG_Xito);
		}

		private void Update() {
			timeDelayEnter += Time.deltaTime;
			// Enter sends only when the chat input itself holds focus. In every case the box is
			// then opened and focus is put back on the input so the player can keep typing.
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
				if (EventSystem.current.currentSelectedGameObject != null
					&& EventSystem.current.currentSelectedGameObject.GetComponent<InputField>() != null
					&& EventSystem.current.currentSelectedGameObject.gameObject == msgInput_ipf.gameObject) {
					BtnEnter_Onclick();
					EventSystem.current.SetSelectedGameObject(msgInput_ipf.gameObject);
					// Calling OnSelect directly activates the field even when it was already the
					// selected object, in which case SetSelectedGameObject sends no select event.
					msgInput_ipf.OnSelect(null);
				}
				ClickEnter();
				EventSystem.current.SetSelectedGameObject(msgInput_ipf.gameObject);
				msgInput_ipf.OnSelect(null);
			}
			// While any Ctrl or Command key is held, the input is emptied on every frame.
			if (Input.GetKey(KeyCode.RightControl) || Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.LeftCommand) || Input.GetKey(KeyCode.RightCommand)) {
				msgInput_ipf.text = string.Empty;
			}
		}

		public void SetupChat() {
			InitChatUI();
			listNodeNotify = new List<ChatData>(maxListChat_int);
			listNodeUserChat = new List<ChatData>(maxListChat_int);
			// Starting at zero means the first typed message can go out only after one second.
			timeDelayEnter = 0;
			HideChat();
		}

		public void ToggleChat() {
			if (btnTogle_tg.isOn)
				ShowChat();
			else
				HideChat();
		}

		public void ClickEnter() {
			ShowChat();
			btnTogle_tg.isOn = true;
		}

		public void SetChatUIViewer(bool isActive) {
			btnTogle_tg.gameObject.SetActive(isActive);
		}

		public void HideChat() {
			// Setting isOn to false fires the toggle callback when the value changes, which
			// re-enters HideChat once. The inner call sets an unchanged value, so the recursion
			// stops there.
			btnTogle_tg.isOn = false;
			isShowBoxChat = false;
			// isShowBoxChat has to be set before UpdateListChatView, because WithColorName picks
			// the dimmed colour variants from it.
			SetImageBoxChat(isShowBoxChat);
			UpdateListChatView();
			// The hidden box uses a wider background than the shown one (430 against 380).
			imgBackgroundImage.GetComponent<RectTransform>().sizeDelta = new Vector2(430f, 206f);
		}

		public void ShowChat() {
			btnTogle_tg.isOn = true;
			isShowBoxChat = true;
			SetImageBoxChat(isShowBoxChat);
			UpdateListChatView();
			imgBackgroundImage.GetComponent<RectTransform>().sizeDelta = new Vector2(380f, 206f);
		}

		public void SetImageBoxChat(bool isShow) {
			if (isShow) {
				imgBoxChatShow_img.gameObject.SetActive(true);
				imgBoxChatHide_img.gameObject.SetActive(false);
				msgList_txt.color = new Color(1f, 1f, 1f, 1f);
			} else {
				// Both frames are turned off when hidden, and the text fades to 70% opacity.
				imgBoxChatShow_img.gameObject.SetActive(false);
				imgBoxChatHide_img.gameObject.SetActive(false);
				msgList_txt.color = new Color(1f, 1f, 1f, 0.7f);
			}
		}

		private void BtnEnter_Onclick() {  // Enter Message to chat
			string content_msg = msgInput_ipf.text;
			// Requires at least three characters and one second since the last send. A rejected
			// message stays in the field.
			if (content_msg.Length >= 3 && timeDelayEnter >= 1.0f) {
				SendChatInGame(content_msg);
				msgInput_ipf.text = string.Empty;
				timeDelayEnter = 0;
			}
		}

		public void ShowMessengerChat(string name_msg, string content_msg, bool isPlayer = false) {
			ChatData chatNotify = new ChatData(name_msg, content_msg, isPlayer, CHAT_TYPE.USER_CHAT);
			// Appends while the history holds fewer than 9 entries. After that AddNodeUserChat
			// overwrites in place, so Count stays at 9.
			if (listNodeUserChat.Count < maxListChat_int)
				listNodeUserChat.Add(chatNotify);
			else
				AddNodeUserChat(chatNotify);
			UpdateListChatView();
		}

		public void ShowMessengerNotify(int rewardMoney, string namePlayer, NOTIFICATION_TYPE notifyType) {
			ChatData chatNotify = new ChatData(namePlayer, rewardMoney, notifyType, CHAT_TYPE.SERVER_NOTIFY);
			if (listNodeNotify.Count < maxListChat_int)
				listNodeNotify.Add(chatNotify);
			else
				AddNodeNotify(chatNotify);
			UpdateListChatView();
		}

		/// <summary>
		/// Inserts into a full history by shifting left. index starts at the last slot and moves to
		/// the last null slot if there is one. Entries 1..index move down one and node goes into
		/// index, so with nine filled slots the entry at 0 is dropped and node becomes slot 8.
		/// </summary>
		private void AddNodeUserChat(ChatData node) {
			int index = maxListChat_int - 1;
			for (int i = 0; i < listNodeUserChat.Count; i++) {
				if (listNodeUserChat[i] == null)
					index = i;
			}
			for (int i = 0; i < index; i++) {
				listNodeUserChat[i] = listNodeUserChat[i + 1];
			}
			listNodeUserChat[index] = node;
		}

		/// <summary>
		/// Same shifting insert as AddNodeUserChat, applied to the notice history.
		/// </summary>
		private void AddNodeNotify(ChatData node) {
			int index = maxListChat_int - 1;
			for (int i = 0; i < listNodeNotify.Count; i++) {
				if (listNodeNotify[i] == null)
					index = i;
			}
			for (int i = 0; i < index; i++) {
				listNodeNotify[i] = listNodeNotify[i + 1];
			}
			listNodeNotify[index] = node;
		}

		/// <summary>
		/// Splits the 9-line budget between notices, written first, and player chat. With 3 notices
		/// and 9 chats it shows 3 notices and the latest 6 chats. With 6 notices and 7 chats it
		/// shows the latest 4 notices and 5 chats. With 9 notices and 3 chats it shows the latest 6
		/// notices and all 3 chats. Totals of 9 or fewer are shown in full.
		/// </summary>
		private void UpdateListChatView() {
			string chatContent = string.Empty;
			if (listNodeUserChat.Count + listNodeNotify.Count <= maxListChat_int) {
				chatContent = chatContent + UpdateListNodeNotify(listNodeNotify.Count);
				chatContent = chatContent + UpdateListNodeUserChat(listNodeUserChat.Count);
			} else if (listNodeNotify.Count <= maxSizeNodeChat_int) {
				chatContent = chatContent + UpdateListNodeNotify(listNodeNotify.Count);
				chatContent = chatContent + UpdateListNodeUserChat(maxListChat_int - listNodeNotify.Count);
			} else if (listNodeNotify.Count > maxSizeNodeChat_int && listNodeUserChat.Count >= maxListChat_int - maxSizeNodeChat_int) {
				chatContent = chatContent + UpdateListNodeNotify(maxSizeNodeChat_int);
				chatContent = chatContent + UpdateListNodeUserChat(maxListChat_int - maxSizeNodeChat_int);
			} else if (listNodeNotify.Count > maxSizeNodeChat_int && listNodeUserChat.Count < maxListChat_int - maxSizeNodeChat_int) {
				chatContent = chatContent + UpdateListNodeNotify(maxListChat_int - listNodeUserChat.Count);
				chatContent = chatContent + UpdateListNodeUserChat(listNodeUserChat.Count);
			} else {
				chatContent = chatContent + UpdateListNodeNotify(maxSizeNodeChat_int);
				chatContent = chatContent + UpdateListNodeUserChat(maxListChat_int - maxSizeNodeChat_int);
			}
			msgList_txt.text = chatContent;
		}

		/// <summary>
		/// Returns the newest size entries in order, each preceded by a newline, so the joined text
		/// starts with a line break. Null slots are skipped.
		/// </summary>
		private string UpdateListNodeUserChat(int size) {
			string nodeChat = string.Empty;
			for (int i = listNodeUserChat.Count - size; i < listNodeUserChat.Count; i++) {
				if (listNodeUserChat[i] != null)
					nodeChat = nodeChat + System.Environment.NewLine + ConvertChatContent(listNodeUserChat[i]);
			}
			return nodeChat;
		}

		/// <summary>
		/// Same as UpdateListNodeUserChat, over the notice history.
		/// </summary>
		private string UpdateListNodeNotify(int size) {
			string nodeChat = string.Empty;
			for (int i = listNodeNotify.Count - size; i < listNodeNotify.Count; i++) {
				if (listNodeNotify[i] != null)
					nodeChat = nodeChat + System.Environment.NewLine + ConvertChatContent(listNodeNotify[i]);
			}
			return nodeChat;
		}

		/// <summary>
		/// Player chat becomes a coloured name, the MSG_Enter separator and the text. Server
		/// notices become the name, a localized result phrase and the formatted reward. A notice
		/// type not handled below yields an empty string, which still takes up a blank line.
		/// </summary>
		private string ConvertChatContent(ChatData chatData) {
			string chat_content = string.Empty;
			if (chatData.chatType == CHAT_TYPE.USER_CHAT) {
				if (!chatData.isPlayer) {
					chat_content = WithColorName(Singleton<GateGameTranslate>.Instance.FormatNamePlayer(chatData.name), USER_CHAT_TYPE.OTHER, true) + MyLocalization.MSG_Enter + chatData.content;
				} else
					chat_content = WithColorName(Singleton<GateGameTranslate>.Instance.FormatNamePlayer(chatData.name), USER_CHAT_TYPE.PLAYER, true) + MyLocalization.MSG_Enter + chatData.content;
			} else if (chatData.chatType == CHAT_TYPE.SERVER_NOTIFY) {
				if (chatData.serverType == NOTIFICATION_TYPE.BIG_FISH) {
					chat_content = WithColorName(Singleton<GateGameTranslate>.Instance.FormatNamePlayer(chatData.name), USER_CHAT_TYPE.PLAYER, true) + MyLocalization.SPACE + MyLocalization.GetText(LocalizationKeys.MSG_RESULT_KILL_BIG_FISH) + MyLocalization.SPACE + WithColorName(AppUtils.formatMoney4(chatData.rewardMoney) + MyLocalization.SPACE + MyLocalization.GetText(LocalizationKeys.MSG_HAVE_WIN), USER_CHAT_TYPE.PLAYER, true);
				} else if (chatData.serverType == NOTIFICATION_TYPE.TAKE_JACKPOT) {
					// Unlike the other notices, this one passes no hide flag, so its colours stay
					// the same whether the box is shown or hidden.
					chat_content = WithColorName(Singleton<GateGameTranslate>.Instance.FormatNamePlayer(chatData.name), USER_CHAT_TYPE.PLAYER) + MyLocalization.SPACE + WithColorName(MyLocalization.GetText(LocalizationKeys.MSG_RESULT_KILL_JACKPOT_FISH), USER_CHAT_TYPE.JACKPOT) + MyLocalization.SPACE + WithColorName(AppUtils.formatMoney4(chatData.rewardMoney) + MyLocalization.SPACE + MyLocalization.GetText(LocalizationKeys.MSG_HAVE_WIN), USER_CHAT_TYPE.PLAYER);
				} else if (chatData.serverType == NOTIFICATION_TYPE.ELECTRIC_FISH) {
					chat_content = WithColorName(Singleton<GateGameTranslate>.Instance.FormatNamePlayer(chatData.name), USER_CHAT_TYPE.PLAYER, true) + MyLocalization.SPACE + MyLocalization.GetText(LocalizationKeys.MSG_RESULT_KILL_ELECTRIC_FISH) + MyLocalization.SPACE + WithColorName(AppUtils.formatMoney4(chatData.rewardMoney) + MyLocalization.SPACE + MyLocalization.GetText(LocalizationKeys.MSG_HAVE_WIN), USER_CHAT_TYPE.PLAYER, true);
				} else if (chatData.serverType == NOTIFICATION_TYPE.DOUBLE_FISH) {
					chat_content = WithColorName(Singleton<GateGameTranslate>.Instance.FormatNamePlayer(chatData.name), USER_CHAT_TYPE.PLAYER, true) + MyLocalization.SPACE + MyLocalization.GetText(LocalizationKeys.MSG_RESULT_KILL_DOUBLE_FISH) + MyLocalization.SPACE + WithColorName(AppUtils.formatMoney4(chatData.rewardMoney) + MyLocalization.SPACE + MyLocalization.GetText(LocalizationKeys.MSG_HAVE_WIN), USER_CHAT_TYPE.PLAYER, true);
				}
			}
			return chat_content;
		}

		public void ClearAllChat() {
			HideChat();
			// HideChat above re-renders the old lists first. The new lists and the empty text then
			// replace that output.
			listNodeNotify = new List<ChatData>(maxListChat_int);
			listNodeUserChat = new List<ChatData>(maxListChat_int);
			msgList_txt.text = string.Empty;
		}

		private string WithColorName(string nameColor, USER_CHAT_TYPE typeChat, bool isHide = false) {
			string nameWithColor = string.Empty;
			// While the box is hidden, a hide request shifts the enum value by 5 before matching.
			// A type whose value matches no case leaves the result empty.
			if (!isShowBoxChat) {
				if (isHide)
					typeChat += 5;
			}
			switch (typeChat) {
				case USER_CHAT_TYPE.PLAYER: {
						nameWithColor = MyLocalization.PLAYER_INTRO_POW + nameColor + MyLocalization.POW_END; break;
					}
				case USER_CHAT_TYPE.TAKE_JACKPOT: {
						nameWithColor = MyLocalization.COLOR_NAME_TAKE_JACKPOT_POW + nameColor + MyLocalization.POW_END; break;
					}
				case USER_CHAT_TYPE.KILLBIG: {
						nameWithColor = MyLocalization.COLOR_NAME_KILL_BIG_FISH + nameColor + MyLocalization.POW_END; break;
					}
				case USER_CHAT_TYPE.OTHER: {
						nameWithColor = MyLocalization.COLOR_NAME_OTHER_PLAYER_CHAT_POW + nameColor + MyLocalization.POW_END; break;
					}
				case USER_CHAT_TYPE.PLAYER_HIDE: {
						nameWithColor = MyLocalization.COLOR_NAME_PLAYER_CHAT_POW + nameColor + MyLocalization.POW_END; break;
					}
				case USER_CHAT_TYPE.TAKE_JACKPOT_HIDE: {
						nameWithColor = MyLocalization.COLOR_NAME_TAKE_JACKPOT_HIDE + nameColor + MyLocalization.POW_END; break;
					}
				case USER_CHAT_TYPE.KILLBIG_HIDE: {
						nameWithColor = MyLocalization.COLOR_NAME_KILL_BIG_FISH_HIDE + nameColor + MyLocalization.POW_END; break;
					}
				case USER_CHAT_TYPE.OTHER_HIDE: {
						nameWithColor = MyLocalization.COLOR_NAME_OTHER_PLAYER_HIDE + nameColor + MyLocalization.POW_END; break;
					}
				case USER_CHAT_TYPE.CHANGE_NAME_POW: {
						nameWithColor = MyLocalization.COLOR_NAME_CHANGE_NAME_POW + nameColor + MyLocalization.POW_END; break;
					}
				case USER_CHAT_TYPE.CHANGE_NAME_POW_HIDE: {
						nameWithColor = MyLocalization.COLOR_NAME_CHANGE_NAME_HIDE + nameColor + MyLocalization.POW_END; break;
					}
				case USER_CHAT_TYPE.NONE: {
						nameWithColor = nameColor; break;
					}
				case USER_CHAT_TYPE.JACKPOT: {
						nameWithColor = MyLocalization.COLOR_NAME_ELECTRIC_FISH + nameColor + MyLocalization.POW_END; break;
					}
			}
			return nameWithColor;
		}

		public void SendChatInGame(string content) {
			Dictionary<byte, System.Object> dicClientSend = new Dictionary<byte, System.Object>();
			// The request carries only the text, under byte key 1. Nothing is added to the local
			// history here.
			dicClientSend[1] = content;
			SendRequest.MST_Client_Chat_In_Room(dicClientSend);
		}

		/// <summary>
		/// Quick-chat buttons send the translated preset for their index (0 to 5) directly, without
		/// the length or one-second checks applied to typed text.
		/// </summary>
		private void BtnPreChat(int index) {
			string preChat = Singleton<GateGameTranslate>.Instance.FastChatText(index);
			SendChatInGame(preChat);
		}

		private void BtnToggle_Onclick(bool isShow) {
			ToggleChat();
		}
	}
}
