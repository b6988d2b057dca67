using UnityEngine;

namespace ObroTor
{
	/// <summary>
	/// A fish on the table: its properties and its object, made from the prefab of its kind under
	/// the fish holder, where its FishUI swims it along its path.
	/// </summary>
	public class Fish
	{
		private const float DieTime = 1f;
		private const int JackpotFishType = 1000;
		public FishProperties fishProperties;
		private GameObject fishObject;

		public Fish(FishProperties fishProperties, BancaGameLogic bancaGameLogic)
		{
			this.fishProperties = fishProperties;
			GameObject prefab = fishProperties.fishType == JackpotFishType ? AppUtils.GetFishJackpot() : AppUtils.GetFishPrefabByFishType(fishProperties.fishType);
			fishObject = MiniDragonUtils.createGO(prefab, bancaGameLogic.GetFishContainer());
			fishObject.name = "Fish" + fishProperties.fishId;
			fishObject.GetComponent<FishUI>().Setup(fishProperties, bancaGameLogic.GetMainActorSittingId());
		}

		/// <summary>
		/// The fish's transform; null once its object is gone.
		/// </summary>
		public Transform GetTransform()
		{
			return fishObject == null ? null : fishObject.transform;
		}

		/// <summary>
		/// The fish plays its death, then its object goes.
		/// </summary>
		public void SetFishDie()
		{
			fishProperties.SetFishStatus(FISH_STATUS.PLAY_ANIMTION_DIE);
			if (fishObject != null) Object.Destroy(fishObject, DieTime);
		}

		/// <summary>
		/// Shocked by the electric fish: it stops and dies.
		/// </summary>
		public void SetFishSockWare()
		{
			fishProperties.SetFishStatus(FISH_STATUS.SHOCK_WARE);
			SetFishDie();
		}

		/// <summary>
		/// The reward flies as coins from the fish to the player at target: more coins for a bigger
		/// fish, a shower of them for the jackpot fish.
		/// </summary>
		public void ShowCoin(Vector3 target)
		{
			if (fishObject == null) return;
			Vector3 center = fishObject.transform.position;
			if (fishProperties.fishType == JackpotFishType) new Coin(center, target);
			else new Coin(center, target, Mathf.Clamp(1 + fishProperties.fishType / 3, 1, 6), 1);
			BSingleton<AudioManager>.Instance.PlayMoneySound();
		}

		public void ShowBoom()
		{
			ShowEffect(PrefabManager.BoomNormalEffectPrefab);
		}

		public void ShowBoomBigFish()
		{
			ShowEffect(fishProperties.fishType >= 17 ? PrefabManager.BoomEffect17Prefab : PrefabManager.BoomEffect15Prefab);
		}

		private void ShowEffect(GameObject prefab)
		{
			if (fishObject == null) return;
			ObjectPoolManager.Inst.GetBoomObject(prefab, Singleton<InGameManager>.Instance.LightingContainerObject, fishObject.transform.position);
		}

		/// <summary>
		/// Takes the fish off the table at once.
		/// </summary>
		public void Remove()
		{
			fishProperties.SetFishStatus(FISH_STATUS.DEATH);
			if (fishObject != null) Object.Destroy(fishObject);
			fishObject = null;
		}
	}
}
