using System.Collections;
using UnityEngine;

namespace ObroTor
{
	/// <summary>
	/// The electric fish's lightning: a ball on the electric fish and a line from it to each fish
	/// of the chain, which pay out to the shooter in coins; when the lightning ends, the shooter's
	/// seat shows what the chain paid (each fish's multiple of the shooter's shot).
	/// </summary>
	public class LightingManager : Singleton<LightingManager>
	{
		private const int ElectricFishType = 101;
		private const float LightingTime = 1f;

		private BancaGameLogic bancaGameLogic;

		public void SetUp(BancaGameLogic bancaGameLogic)
		{
			this.bancaGameLogic = bancaGameLogic;
		}

		public void CreateLighting(int[] fishIds, int[] dieTypes, int actionType, int peerId, long currentRik)
		{
			if (bancaGameLogic == null) return;
			Actor shooter = bancaGameLogic.actorCollection.GetActorByPlayerId(peerId);
			GameObject container = Singleton<InGameManager>.Instance.LightingContainerObject;
			Fish source = bancaGameLogic.fishCollection.Find(fish => fish.fishProperties.fishType == ElectricFishType && fish.GetTransform() != null);
			Vector3 from = source != null ? source.GetTransform().position : Vector3.zero;
			ObjectPoolManager.Inst.GetLightingObject(PrefabManager.LightingBallPrefab, container, LightingTime).transform.position = from;
			long paid = 0;
			foreach (int fishId in fishIds)
			{
				Fish fish = bancaGameLogic.fishCollection.GetFishById(fishId);
				if (fish == null || fish.GetTransform() == null) continue;
				Vector3 to = fish.GetTransform().position;
				Transform line = ObjectPoolManager.Inst.GetLightingObject(PrefabManager.LightingLinePrefab, container, LightingTime).transform;
				line.position = (from + to) / 2f;
				line.rotation = Quaternion.LookRotation(Vector3.forward, to - from);
				line.localScale = new Vector3(1f, (to - from).magnitude, 1f);
				if (shooter != null) paid += FishReward(fish.fishProperties.fishType, shooter);
				if (shooter != null && shooter.actorUI != null) fish.ShowCoin(shooter.actorUI.transform.position);
			}
			if (shooter != null && shooter.actorUI != null) StartCoroutine(ShowPaid(shooter.actorUI, paid));
		}

		/// <summary>
		/// A fish's reward: its multiple, from the game data, of the shooter's shot.
		/// </summary>
		private static long FishReward(int fishType, Actor shooter)
		{
			int[] multiples = Fishing2ApiConfig.Instance.gameData.FishMultiMoney;
			if (fishType < 1 || fishType > multiples.Length) return 0;
			return multiples[fishType - 1] * shooter.actorUI.GetMoneyPerShotByCurrentGunId(shooter.ActorProperties.currentGunID);
		}

		private IEnumerator ShowPaid(ActorUI actorUI, long paid)
		{
			yield return new WaitForSeconds(LightingTime);
			if (actorUI != null) actorUI.ShowEffectKillElectricFish(paid);
		}

		/// <summary>
		/// Forgets the table the lightning belongs to.
		/// </summary>
		public void Dispose()
		{
			bancaGameLogic = null;
			StopAllCoroutines();
		}
	}
}
