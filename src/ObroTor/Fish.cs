using UnityEngine;

namespace ObroTor
{
	/// <summary>
	/// A fish on the table: its properties and its object, made from the prefab of its kind under
	/// the fish holder.
	/// </summary>
	public class Fish
	{
		private const float DieTime = 1f;
		public FishProperties fishProperties;
		private GameObject fishObject;

		public Fish(FishProperties fishProperties, BancaGameLogic bancaGameLogic)
		{
			this.fishProperties = fishProperties;
			fishObject = MiniDragonUtils.createGO(AppUtils.GetFishPrefabByFishType(fishProperties.fishType), bancaGameLogic.GetFishContainer());
			fishObject.name = "Fish" + fishProperties.fishId;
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
		/// The reward flies as a coin from the fish to the player at target.
		/// </summary>
		public void ShowCoin(Vector3 target)
		{
			if (fishObject == null) return;
			GameObject coin = MiniDragonUtils.createGO(PrefabManager.CoinPrefab, Singleton<InGameManager>.Instance.BulletContainerObject);
			coin.transform.position = fishObject.transform.position;
			TweenManager.Instance.PlayTween(coin.transform, TWEEN_TYPE.position, coin.transform.position, target, 0.5f, false);
			Object.Destroy(coin, 0.5f);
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
			GameObject boom = MiniDragonUtils.createGO(prefab, Singleton<InGameManager>.Instance.LightingContainerObject);
			boom.transform.position = fishObject.transform.position;
			Object.Destroy(boom, DieTime);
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
