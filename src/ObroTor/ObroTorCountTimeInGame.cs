/*
 * Runs an in-game idle timer: OnAction resets it to zero and starts counting, and Update adds
 * frame time only while the screen manager reports the in-game screen. After 120 seconds counting
 * stops. If the main actor is not a viewer and the network reports it is connecting, a ten-second
 * countdown popup is shown whose action leaves the room; otherwise the timer simply restarts.
 * Setup must supply the game logic before the timer can expire.
 */
using UnityEngine;
using UnityEngine.UI;
namespace ObroTor
{
	using ObroTor;
	public class ObroTorCountTimeInGame : MonoBehaviour
	{
		private BancaGameLogic gameLogic;
		public static ObroTorCountTimeInGame _instance;
		[SerializeField]
		private float time;
		private bool isCounting;
		private void Awake()
		{
			ObroTorCountTimeInGame._instance = this;
		}
		public ObroTorCountTimeInGame Setup(BancaGameLogic logics)
		{
			this.gameLogic = logics;
			return this;
		}
		public void OnAction()
		{
			this.time = 0f;
			this.isCounting = true;
		}
		public void HandleEndTurnTargetClient()
		{
			this.gameLogic.HandleEndTurnTargetClient();
		}
		private void Update()
		{
			if (Singleton<ScreenManager>.Instance.currentScreen == SCREEN_CODE.INGAME)
			{
				if (!this.isCounting)
				{
					return;
				}
				this.time += Time.deltaTime;
				if (this.time >= 120f)
				{
					// Cleared before any popup so the expiry branch runs once per period instead
					// of on every following frame.
					this.isCounting = false;
					if (!this.gameLogic.mainActor.ActorProperties.isViewer)
					{
						if (MyNetwork.Instance.IsConnecting())
						{
							Singleton<UIManager>.Instance.PopupPanel.ShowCountDownPopup(MyLocalization.GetText(StringDecryptor.Decrypt(611260665)), 10, new UnityEngine.Events.UnityAction(this.LeaveRoom), null);
						}
						else
						{
							this.OnAction();
						}
					}
				}
			}
		}
		private void OpenShop()
		{
			Singleton<UIManager>.Instance.PopupPanel.ShowShopPopup(SHOP_STATE.CHANGE_GEM);
		}
		private void LeaveRoom()
		{
			SendRequest.MST_Client_Leave_Room();
		}
	}
}
