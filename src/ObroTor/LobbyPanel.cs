/*
 * Builds and runs the room lobby screen. Awake finds its texts and avatar, hides the template room
 * row and wires every button once. OnEnable redraws the player's details each time the lobby is
 * shown. Most buttons check a feature switch in Fishing2ApiConfig's game data at click time, so a
 * switch turned off hides nothing and only makes that click do nothing. ShowRooms rebuilds the
 * room list from the template whenever it gets a new array of rooms.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace ObroTor
{
	/// <summary>
	/// The room lobby: the player's name, VIP and two balances, the room list that the normal
	/// game's reply fills, the fast and viewer joins, the offline demo, and the buttons of the popups.
	/// </summary>
	public class LobbyPanel : MonoBehaviour
	{
		private Text nameText;
		private Text vipText;
		private Text inGameBalanceText;
		private Text outGameBalanceText;
		private Image avatarImage;
		private GameObject roomTemplate;
		private readonly List<GameObject> roomRows = new List<GameObject>();

		private void Awake()
		{
			nameText = MiniDragonUtils.FindChildByName<Text>(gameObject, "TxtName");
			vipText = MiniDragonUtils.FindChildByName<Text>(gameObject, "TxtVip");
			inGameBalanceText = MiniDragonUtils.FindChildByName<Text>(gameObject, "TxtInGameBalance");
			outGameBalanceText = MiniDragonUtils.FindChildByName<Text>(gameObject, "TxtOutGameBalance");
			avatarImage = MiniDragonUtils.FindChildByName<Image>(gameObject, "ImgAvatar");
			// The first row under RoomList serves only as a template. It is hidden so that only
			// its clones appear, and ShowRooms places those clones under the same parent.
			roomTemplate = transform.Find("RoomList/Room").gameObject;
			roomTemplate.SetActive(false);
			Listen("BtnAvatar", ShowProfile);
			Listen("BtnBack", ClickBackBtnHandle);
			// Each gated button reads its switch again on every click, so a change in the game
			// data takes effect without wiring the button again.
			Listen("BtnHistory", () => { if (AppUtils.CheckFunction(Fishing2ApiConfig.Instance.gameData.GameFeature.HistoryPlayStatus)) Singleton<UIManager>.Instance.PopupPanel.ShowHistoryPopup(); });
			Listen("BtnRank", () => { if (AppUtils.CheckFunction(Fishing2ApiConfig.Instance.gameData.GameFeature.RankStatus)) Singleton<UIManager>.Instance.PopupPanel.ShowRankPopup(); });
			Listen("BtnHelp", () => { if (AppUtils.CheckFunction(Fishing2ApiConfig.Instance.gameData.GameFeature.HelpStatus)) Singleton<UIManager>.Instance.PopupPanel.ShowHelpPopup(); });
			Listen("BtnSetting", () => Singleton<UIManager>.Instance.PopupPanel.ShowSettingPopup());
			Listen("BtnShop", () => Singleton<UIManager>.Instance.PopupPanel.ShowShopPopup(SHOP_STATE.CHANGE_GEM));
			// Normal and fast join share the PlaygameStatus switch through CanPlay, while the
			// offline demo checks its own OfflineStatus switch.
			Listen("BtnNormalGame", () => { if (CanPlay()) SendRequest.MST_Client_Join_Normal_Game(new Dictionary<byte, object>()); });
			Listen("BtnFastJoin", () => { if (CanPlay()) SendRequest.MST_Client_Fast_Join_Board(new Dictionary<byte, object>()); });
			Listen("BtnOffline", () => { if (AppUtils.CheckFunction(Fishing2ApiConfig.Instance.gameData.GameFeature.OfflineStatus)) LogicOffline.Instance.StartGame(); });
			UpdateTextLocalization();
		}

		private void OnEnable()
		{
			// This refresh runs on every enable, not only the first, so balances that changed
			// while the lobby was hidden show when it returns.
			UpdateInfo();
		}

		private void Listen(string buttonName, UnityEngine.Events.UnityAction action)
		{
			MiniDragonUtils.FindChildByName<Button>(gameObject, buttonName).onClick.AddListener(action);
		}

		private static bool CanPlay()
		{
			return AppUtils.CheckFunction(Fishing2ApiConfig.Instance.gameData.GameFeature.PlaygameStatus);
		}

		private void ShowProfile()
		{
			if (AppUtils.CheckFunction(Fishing2ApiConfig.Instance.gameData.GameFeature.UserProfileStatus))
			{
				Singleton<UIManager>.Instance.PopupPanel.ShowProfilePopup();
			}
		}

		/// <summary>
		/// Shows the player's name, VIP, balances and avatar as they are now.
		/// </summary>
		public void UpdateInfo()
		{
			ObroTorMainPlayerInfo player = ObroTorMainPlayerInfo.Instance;
			// A null nickname is passed on as an empty string, so the name formatter always
			// receives a string.
			nameText.text = Singleton<GateGameTranslate>.Instance.FormatNamePlayer(player.NickName ?? string.Empty);
			// The VIP text is filled even when it is hidden, so it is already correct if it is
			// shown later.
			vipText.gameObject.SetActive(Singleton<GateGameTranslate>.Instance.CheckIsShowVip());
			vipText.text = player.VipName;
			inGameBalanceText.text = AppUtils.formatMoney4(player.InGameBalance);
			outGameBalanceText.text = AppUtils.formatMoney4(player.OutGameBalance);
			UpdateAvatar();
		}

		public void UpdateAvatar()
		{
			avatarImage.sprite = BDontDestroySingleton<ResourcesManager>.Instance.LoadAvatar(ObroTorMainPlayerInfo.Instance.AvatarId);
		}

		public void UpdateTextLocalization()
		{
			MyLocalization.GetLocalize(gameObject, "BtnNormalGame/Text", "btnNormalGame");
			MyLocalization.GetLocalize(gameObject, "BtnFastJoin/Text", "btnFastJoin");
		}

		/// <summary>
		/// Back from the room lobby asks, then leaves the fishing game.
		/// </summary>
		public void ClickBackBtnHandle()
		{
			Singleton<UIManager>.Instance.PopupPanel.ShowConfirmPopup(MyLocalization.GetText("confirm_exit_game"),
				() => Singleton<ScreenManager>.Instance.ShowScreen(SCREEN_CODE.LOGIN));
		}

		/// <summary>
		/// One row per room, named Room and the room's number: its name, stake and players, a
		/// join button (off when the room is full) and a button to watch.
		/// </summary>
		public void ShowRooms(RoomProperties[] rooms)
		{
			// The rows of the last call are destroyed first, so repeated calls do not stack up;
			// the template is never in roomRows and is kept.
			foreach (GameObject row in roomRows) Destroy(row);
			roomRows.Clear();
			foreach (RoomProperties room in rooms)
			{
				GameObject row = Instantiate(roomTemplate, roomTemplate.transform.parent);
				row.name = "Room" + room.string_roomId;
				row.SetActive(true);
				MiniDragonUtils.FindChildByName<Text>(row, "TxtName").text = room.string_gameTypeName + " #" + room.string_roomId;
				MiniDragonUtils.FindChildByName<Text>(row, "TxtMoney").text = room.string_money;
				// The player count is shown against a fixed four seats, for example 3/4.
				MiniDragonUtils.FindChildByName<Text>(row, "TxtPlayers").text = room.numberPlayerInRoom + "/4";
				Button join = MiniDragonUtils.FindChildByName<Button>(row, "BtnJoin");
				// A room that cannot be joined keeps its row and its view button, and only its
				// join button is disabled.
				join.interactable = room.isCanJoin;
				// Each row keeps its own copy of the id, so its join and view buttons send that
				// room's id under key 1.
				long roomId = room.roomId;
				join.onClick.AddListener(() => SendRequest.MST_Client_JoinRoom(new Dictionary<byte, object> { { 1, roomId } }));
				MiniDragonUtils.FindChildByName<Button>(row, "BtnView").onClick.AddListener(() => SendRequest.MST_Client_Viewer_Join_Board(new Dictionary<byte, object> { { 1, roomId } }));
				roomRows.Add(row);
			}
		}
	}
}
