using System.Collections.Generic;
using UnityEngine;

namespace ObroTor
{
	/// <summary>
	/// The bullet's hit test: each frame it looks for a living fish within the fish's reach (the
	/// fish it follows, while that one lives). A hit opens the net there and ends the bullet; a hit
	/// by the local player's bullet asks the server (or the offline logic) for the kill, by the
	/// operation of the fish's kind.
	/// </summary>
	public class BulletCollison : MonoBehaviour
	{
		private const int JackpotFishType = 1000;
		private const int ElectricFishType = 101;
		private const int DoubleFishType = 102;

		public Bullet bullet;

		public void Setup(Bullet bullet)
		{
			this.bullet = bullet;
		}

		private void Update()
		{
			if (bullet == null || bullet.bancaGameLogic == null || bullet.bulletProperties == null) return;
			Fish fish = FindFishHit();
			if (fish == null) return;
			Hit(fish);
		}

		private Fish FindFishHit()
		{
			Fish target = bullet.FindFishByIdFromBullet(bullet.bulletProperties.targetFishId);
			if (target != null && IsAlive(target)) return IsInReach(target) ? target : null;
			foreach (Fish fish in bullet.bancaGameLogic.fishCollection)
			{
				if (IsAlive(fish) && IsInReach(fish)) return fish;
			}
			return null;
		}

		private static bool IsAlive(Fish fish)
		{
			return fish.fishProperties.currentFishStatus == FISH_STATUS.MOVE && fish.GetTransform() != null;
		}

		private bool IsInReach(Fish fish)
		{
			float reach = Reach(fish.fishProperties.fishType);
			return (fish.GetTransform().position - transform.position).sqrMagnitude <= reach * reach;
		}

		/// <summary>
		/// How far from its centre a fish of the kind is hit, in canvas units: bigger kinds reach
		/// further.
		/// </summary>
		private static float Reach(int fishType)
		{
			if (fishType == JackpotFishType) return 130f;
			if (fishType == ElectricFishType || fishType == DoubleFishType) return 90f;
			return 30f + 6f * fishType;
		}

		private void Hit(Fish fish)
		{
			Bullet hit = bullet;
			bullet = null;
			int gunId = hit.actor != null ? hit.actor.ActorProperties.currentGunID : CONFIG.GUN_ID_1;
			ObjectPoolManager.Inst.GetSnareObject(Singleton<InGameManager>.Instance.BulletContainerObject).GetComponent<SnareUI>().Init(transform.position, gunId);
			MainActor mainActor = hit.bancaGameLogic.mainActor;
			if (hit.actor != null && mainActor != null && hit.actor.ActorProperties.peerId == mainActor.ActorProperties.peerId)
			{
				SendHit(hit.bulletProperties.bulletId, fish);
			}
			hit.RemoveBullet();
		}

		private static void SendHit(string bulletId, Fish fish)
		{
			int fishId = fish.fishProperties.fishId;
			if (Singleton<ScreenManager>.Instance.currentScreen == SCREEN_CODE.OFFLINE)
			{
				LogicOffline.Instance.ListenFishHeadShoot(bulletId, fishId);
				return;
			}
			var data = new Dictionary<byte, object> { { 1, bulletId }, { 2, fishId } };
			int fishType = fish.fishProperties.fishType;
			if (fishType == JackpotFishType) SendRequest.MST_Client_Shooting_Jackpot(data);
			else if (fishType == ElectricFishType) SendRequest.MST_Client_Shooting_Electric_Fish(data);
			else if (fishType == DoubleFishType) SendRequest.MST_Client_Request_Shooting_Double_Fish(data);
			else SendRequest.MST_Client_Fish_Headshot(data);
		}
	}
}
