using Tortanix.Scripts.Models;
using UnityEngine;

namespace ObroTor
{
	/// <summary>
	/// The fishing game's screen: the room lobby, the in-game panel and the popups, each made from
	/// its prefab under this object on first use. On start it reads the game data, then connects
	/// to the game server and logs in; the login reply shows the room lobby.
	/// </summary>
	public class UIManager : Singleton<UIManager>
	{
		private LobbyPanel lobbyPanel;
		private InGamePanel inGamePanel;
		private PopupPanel popupPanel;

		public LobbyPanel LobbyPanel
		{
			get
			{
				if (lobbyPanel == null)
				{
					lobbyPanel = MiniDragonUtils.createGO(PrefabManager.LobbyPanel, gameObject).GetComponent<LobbyPanel>();
					lobbyPanel.gameObject.SetActive(false);
				}
				return lobbyPanel;
			}
		}

		public InGamePanel InGamePanel
		{
			get
			{
				if (inGamePanel == null)
				{
					inGamePanel = MiniDragonUtils.createGO(PrefabManager.InGamePanel, gameObject).GetComponent<InGamePanel>();
					inGamePanel.gameObject.SetActive(false);
				}
				return inGamePanel;
			}
		}

		public PopupPanel PopupPanel
		{
			get
			{
				if (popupPanel == null)
				{
					popupPanel = MiniDragonUtils.createGO(PrefabManager.PopupPanel, gameObject).GetComponent<PopupPanel>();
				}
				return popupPanel;
			}
		}

		private void Start()
		{
			AccountModel account = BDontDestroySingleton<GameManager>.Instance.AccountInfo;
			ObroTorMainPlayerInfo.Instance.UserName = account.Username;
			ObroTorMainPlayerInfo.Instance.NickName = account.Username;
			ObroTorMainPlayerInfo.Instance.AvatarId = account.AvatarID;
			ObroTorMainPlayerInfo.Instance.OutGameBalance = account.ZonBalance;
			PopupPanel.ShowLoading(ShowConnectionError);
			Fishing2ApiConfig.Instance.Load(loaded =>
			{
				if (!loaded)
				{
					ShowConnectionError();
					return;
				}
				Singleton<GateGameTranslate>.Instance.SetLanguage(Fishing2ApiConfig.Instance.gameData.Language);
				MyNetwork.Instance.SetConnectCallback(Singleton<GateGameTranslate>.Instance.SendLoginMessage);
				MyNetwork.Instance.HandleConnect();
			});
		}

		/// <summary>
		/// The failure to reach the game server; closing the message leaves the game.
		/// </summary>
		public void ShowConnectionError()
		{
			PopupPanel.ShowCommandPopup(MyLocalization.GetText("popupErrorConnection"), COMMAND_SERVER.DISCONNECT_FROM_SERVER, POPUP_LEVEL_PRIORITY.LEVEL_5);
		}

		/// <summary>
		/// Shows the panel of the screen and hides the other; the popups stay on top.
		/// </summary>
		public void ShowScreen(UI_SCREEN_CODE screenCode)
		{
			LobbyPanel.gameObject.SetActive(screenCode == UI_SCREEN_CODE.LOBBY);
			InGamePanel.gameObject.SetActive(screenCode == UI_SCREEN_CODE.INGAME);
			PopupPanel.transform.SetAsLastSibling();
		}
	}
}
