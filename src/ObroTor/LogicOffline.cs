using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;

namespace ObroTor
{
	/// <summary>
	/// The offline demo: a table played with no server, on trial money. CheckLogicOffline times the
	/// fish and the bonus fish; this class answers in the server's place, straight into the
	/// table's BancaGameLogic: it makes the fish on PathStore's roads, takes each shot's cost,
	/// decides the kills with Unity's random generator and each fish's multiple, and changes the
	/// gun.
	/// </summary>
	public class LogicOffline
	{
		public static readonly LogicOffline Instance = new LogicOffline();

		private const long TrialMoney = 100000;
		private const long TrialJackpot = 10000;
		private const int PeerId = 1;
		private const int JackpotFishType = 1000;
		private const int ElectricFishType = 101;
		private const int DoubleFishType = 102;
		private const int ElectricChain = 5;

		public BancaGameLogic bancaGameLogic;
		private CheckLogicOffline checkLogic;
		private int nextFishId;
		private int onBoard;
		private float energyX2;
		private long jackpot;
		/// <summary>The player's own gem, which the trial money stands in for until the demo ends.</summary>
		private long ownBalance;

		/// <summary>
		/// Opens the demo table with the player alone at seat 1.
		/// </summary>
		public void StartGame()
		{
			Singleton<UIManager>.Instance.PopupPanel.HideAllPopup();
			Singleton<ScreenManager>.Instance.ShowScreen(SCREEN_CODE.OFFLINE);
			bancaGameLogic = new BancaGameLogic();
			bancaGameLogic.HandleClearInGame();
			nextFishId = 0;
			onBoard = 0;
			energyX2 = 0f;
			jackpot = TrialJackpot;
			ObroTorMainPlayerInfo player = ObroTorMainPlayerInfo.Instance;
			ownBalance = player.InGameBalance;
			var me = new ActorProperties(player.NickName, TrialMoney, PeerId, false, CONFIG.SITTING_ID_1, CONFIG.GUN_ID_1, player.VipLevel);
			me.avatarID = player.AvatarId;
			var room = new RoomProperties("offline", 0, 0, "0", "0", ROOM_TYPE.NONE) { string_gameTypeName = MyLocalization.GetText("offline") };
			Singleton<UIManager>.Instance.InGamePanel.SetupButtonInGame();
			bancaGameLogic.HandleCreateInGame(new[] { me }, room, me, new string[0]);
			Singleton<UIManager>.Instance.InGamePanel.UpdateValueJackpot(jackpot);
			Singleton<UIManager>.Instance.InGamePanel.UpdateRatiusJackpot(CONFIG.GUN_ID_1);
			checkLogic = Singleton<CheckLogicOffline>.Instance.Setup(this);
			checkLogic.CheckCreateBonusFish();
		}

		/// <summary>
		/// Closes the demo table and goes back to the room lobby, with the player's own gem again.
		/// </summary>
		public void EndGame()
		{
			if (checkLogic != null) checkLogic.Destroy();
			checkLogic = null;
			if (bancaGameLogic != null) bancaGameLogic.HandleClearInGame();
			bancaGameLogic = null;
			Singleton<LightingManager>.Instance.Dispose();
			TouchManager.instance.ClearFishTarget();
			ObjectPoolManager.Inst.RemoveAllEffect();
			ObroTorMainPlayerInfo.Instance.SetupMoney(ownBalance);
			Singleton<ScreenManager>.Instance.ShowScreen(SCREEN_CODE.LOBBY);
		}

		#region Fish
		/// <summary>
		/// A school of one to three fish of one kind, side by side on a road's paths.
		/// </summary>
		public string[] CreateFishProPerties()
		{
			int fishType = Random.Range(1, Random.Range(2, 18));
			int[] paths = RandomRoad();
			int count = Mathf.Min(Random.Range(1, 4), paths.Length);
			int first = Random.Range(0, paths.Length - count + 1);
			string[] school = new string[count];
			for (int i = 0; i < count; i++) school[i] = FishJson(fishType, paths[first + i]);
			return school;
		}

		public string CreateFishPropertiesBonus(int fishType)
		{
			int[] paths = RandomRoad();
			return FishJson(fishType, paths[Random.Range(0, paths.Length)]);
		}

		private static int[] RandomRoad()
		{
			List<string> roads = PathStore.Inst.pathConfig.listRoad.Keys.ToList();
			return PathStore.Inst.GetPathByRoadId(int.Parse(roads[Random.Range(0, roads.Count)]));
		}

		private string FishJson(int fishType, int pathId)
		{
			float speed = fishType >= 100 ? 1.5f : 1f + fishType * 0.03f;
			return JsonConvert.SerializeObject(new { fishId = ++nextFishId, fishType, pathId, speed, radiusScale = 0f, timeLived = 0f });
		}

		/// <summary>
		/// Tells CheckLogicOffline of the fish that left the table since the last look.
		/// </summary>
		private void CountGoneFish()
		{
			int gone = onBoard - bancaGameLogic.fishCollection.Count;
			if (gone > 0) checkLogic.UpdateCurrentFish(gone);
			onBoard = bancaGameLogic.fishCollection.Count;
		}

		public void SendCreateFish(string[] fishes)
		{
			if (bancaGameLogic == null) return;
			CountGoneFish();
			int room = checkLogic.CheckNumberCurrentFishInBoard(fishes.Length);
			bancaGameLogic.HandleCreateFish(fishes.Take(room).ToArray());
			onBoard = bancaGameLogic.fishCollection.Count;
		}

		public void SendCreateElecticFish(string[] fishes)
		{
			if (bancaGameLogic == null) return;
			CountGoneFish();
			bancaGameLogic.HandleCreateFish(fishes);
			onBoard = bancaGameLogic.fishCollection.Count;
		}

		public void SendCreateJackpot(string fish)
		{
			if (bancaGameLogic == null) return;
			CountGoneFish();
			bancaGameLogic.HandleCreateJackpot(fish);
			ObjectPoolManager.Inst.ShowStartJackpot(Singleton<UIManager>.Instance.gameObject);
			onBoard = bancaGameLogic.fishCollection.Count;
		}

		public void SendClearJackpot()
		{
			if (bancaGameLogic == null) return;
			CountGoneFish();
			bancaGameLogic.HandleClearJackpot();
			onBoard = bancaGameLogic.fishCollection.Count;
		}

		public void SendCreateDoubleFish(string fish, int timeActiveBoxX2)
		{
			if (bancaGameLogic == null) return;
			CountGoneFish();
			energyX2 = 0f;
			bancaGameLogic.HandleCreateDoubleFish(fish, timeActiveBoxX2);
			onBoard = bancaGameLogic.fishCollection.Count;
		}

		public void SendClearDoubleFish()
		{
			if (bancaGameLogic == null) return;
			CountGoneFish();
			energyX2 = 0f;
			bancaGameLogic.HandleClearDoubleFish();
			Singleton<UIManager>.Instance.InGamePanel.HideBoxX2();
			onBoard = bancaGameLogic.fishCollection.Count;
		}
		#endregion

		#region Shots
		/// <summary>
		/// A shot takes its gun's cost from the trial money, and a share of it feeds the jackpot;
		/// without the money, the player is told.
		/// </summary>
		public void ListenShot(string bulletInfo)
		{
			MainActor me = bancaGameLogic.mainActor;
			long cost = me.actorUI.GetMoneyPerShotByCurrentGunId(me.ActorProperties.currentGunID);
			if (me.ActorProperties.money < cost)
			{
				bancaGameLogic.HandleNotEnoughtMoney();
				return;
			}
			jackpot += cost * Fishing2ApiConfig.Instance.gameData.JackpotTakeRatePerGun[me.ActorProperties.currentGunID - 1] / 100000;
			Singleton<UIManager>.Instance.InGamePanel.UpdateValueJackpot(jackpot);
			bancaGameLogic.HandleOtherPlayerShooting(bulletInfo, me.ActorProperties.money - cost);
		}

		/// <summary>
		/// A hit kills the fish with the chance of one in its multiple and pays the multiple of the
		/// shot; the jackpot fish pays the jackpot, the electric fish its chain, and the double
		/// fish pays double the shot on every other hit.
		/// </summary>
		public void ListenFishHeadShoot(string bulletId, int fishId)
		{
			Fish fish = bancaGameLogic.fishCollection.GetFishById(fishId);
			if (fish == null || fish.fishProperties.currentFishStatus != FISH_STATUS.MOVE) return;
			MainActor me = bancaGameLogic.mainActor;
			long cost = me.actorUI.GetMoneyPerShotByCurrentGunId(me.ActorProperties.currentGunID);
			int fishType = fish.fishProperties.fishType;
			if (fishType == DoubleFishType)
			{
				if (Random.value >= 0.5f) return;
				bancaGameLogic.HandleDoubleFishHeadShoot(PeerId, me.ActorProperties.money + 2 * cost);
				AddEnergy(0.1f);
				return;
			}
			int multiple = Multiple(fishType);
			if (Random.value >= 1f / multiple) return;
			if (fishType == JackpotFishType)
			{
				long won = jackpot;
				jackpot = TrialJackpot;
				Singleton<UIManager>.Instance.InGamePanel.UpdateValueJackpot(jackpot);
				bancaGameLogic.HandleTakeJackpot(PeerId, me.ActorProperties.money + won, won);
			}
			else if (fishType == ElectricFishType)
			{
				KillElectricFish(fish, cost);
			}
			else
			{
				long reward = cost * multiple;
				bancaGameLogic.HandleKillFish(fishId, PeerId, me.ActorProperties.money + reward, reward);
				if (checkLogic.CheckDoubleFishInGame()) AddEnergy(multiple / 20f);
			}
			checkLogic.CheckBonusItemTarget();
			checkLogic.CheckCreateBonusFish();
		}

		private static int Multiple(int fishType)
		{
			if (fishType == JackpotFishType) return 50;
			if (fishType == ElectricFishType) return 5;
			int[] multiples = Fishing2ApiConfig.Instance.gameData.FishMultiMoney;
			return fishType >= 1 && fishType <= multiples.Length ? multiples[fishType - 1] : 2;
		}

		/// <summary>
		/// The electric fish's chain: up to five of the other fish die with it, each paying its
		/// multiple of the shot.
		/// </summary>
		private void KillElectricFish(Fish electric, long cost)
		{
			if (!checkLogic.HaveKillElectricFish()) return;
			checkLogic.ClearElectricFish();
			Fish[] chain = bancaGameLogic.fishCollection
				.Where(f => f != electric && f.fishProperties.fishType < 100 && f.fishProperties.currentFishStatus == FISH_STATUS.MOVE)
				.Take(ElectricChain).ToArray();
			long reward = chain.Sum(f => cost * Multiple(f.fishProperties.fishType));
			bancaGameLogic.HandleRewardElectricFish(new[] { electric.fishProperties.fishId }, chain.Select(f => f.fishProperties.fishId).ToArray(),
				chain.Select(f => 1).ToArray(), 1, PeerId, bancaGameLogic.mainActor.ActorProperties.money + reward);
		}

		private void AddEnergy(float energy)
		{
			energyX2 = Mathf.Min(1f, energyX2 + energy);
			Singleton<UIManager>.Instance.InGamePanel.UpdateEnergyX2(energyX2);
		}

		public float ReturnValueEnergyX2()
		{
			return energyX2;
		}

		public void SendCanGamBlingDoubleMoney()
		{
			Singleton<UIManager>.Instance.InGamePanel.ActiveShiningEffect(true);
		}
		#endregion

		#region Gun and item
		public void ListenChangeGun(int gunId, int sittingId)
		{
			Actor actor = bancaGameLogic.actorCollection.GetActorBySittingId(sittingId);
			if (actor != null) bancaGameLogic.ChangeGunInGame(gunId, (int)actor.ActorProperties.peerId);
		}

		public void SendStartTurnTarget()
		{
			bancaGameLogic.HandleResponseTurnTarget(PeerId, true);
		}

		public void SendEndTurnTarget()
		{
			if (bancaGameLogic == null) return;
			bancaGameLogic.HandleResponseTurnTarget(PeerId, false);
		}

		public void SendTakeItemTarget(int number)
		{
			Singleton<UIManager>.Instance.InGamePanel.ChangeNumberItemText(ITEM_TYPE.TARGET, number);
		}
		#endregion
	}
}
