using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace ObroTor
{
	/// <summary>
	/// The player's touches on the table: while a touch (or the mouse) is held on the play area,
	/// and no popup is up, the local player's gun turns to it and fires at the rate of the game's
	/// parameters; auto fire keeps firing without a touch. Each shot makes its bullet here and
	/// goes to the server (or to the offline logic), which takes its cost. While the auto-aim
	/// item is on, a touch on a fish picks it as the target (else the biggest fish is taken) and
	/// every bullet follows it.
	/// </summary>
	public class TouchManager : MonoBehaviour
	{
		/// <summary>A bullet's speed, in canvas units a second, for each unit of BulletVelocity.</summary>
		private const float BulletSpeedUnit = 100f;

		private static TouchManager _instance;
		private bool isActive = true;
		private bool isAuto;
		private bool isAutoTarget;
		private GameObject fishTarget;
		private float nextShotTime;
		private int shotCount;
		private Vector2 lastAim = Vector2.up;

		public static TouchManager instance
		{
			get
			{
				if (_instance == null) _instance = new GameObject("TouchManager").AddComponent<TouchManager>();
				return _instance;
			}
		}

		public void SetActive(bool active)
		{
			isActive = active;
		}

		public void ChangeAuto(bool auto)
		{
			isAuto = auto;
		}

		public void ChangeAutoTarget(bool autoTarget)
		{
			isAutoTarget = autoTarget;
		}

		public GameObject GetFishTarget()
		{
			return fishTarget;
		}

		public void ClearFishTarget()
		{
			fishTarget = null;
		}

		private void Update()
		{
			BancaGameLogic logic = CurrentLogic();
			if (logic == null || logic.mainActor == null || logic.mainActor.ActorProperties.isViewer || logic.mainActor.gunUI == null) return;
			bool touching = Input.touchCount > 0 || Input.GetMouseButton(0);
			if (!isActive) return;
			Vector2 point = touching ? ToTable(Input.touchCount > 0 ? (Vector3)Input.GetTouch(0).position : Input.mousePosition) : Vector2.zero;
			Fish target = isAutoTarget ? FindTarget(logic, touching, point) : null;
			if (!touching && !isAuto) return;
			if (Time.time < nextShotTime) return;
			GameParameterClient parameter = Fishing2ApiConfig.Instance.gameData.GameParameter;
			nextShotTime = Time.time + 1f / Mathf.Max(1f, touching ? parameter.NormalShootingVelocity : parameter.AutoShootingVelocity);
			Vector2 from = logic.mainActor.gunUI.transform.position;
			Vector2 aim = target != null ? (Vector2)target.GetTransform().position : touching ? point : from + lastAim;
			Shoot(logic, aim - from, target, parameter.BulletVelocity * BulletSpeedUnit);
		}

		private static BancaGameLogic CurrentLogic()
		{
			SCREEN_CODE screen = Singleton<ScreenManager>.Instance.currentScreen;
			if (screen == SCREEN_CODE.INGAME) return InGameLogicManager.Instance.bancaGameLogic;
			if (screen == SCREEN_CODE.OFFLINE) return LogicOffline.Instance.bancaGameLogic;
			return null;
		}

		/// <summary>
		/// A screen point in canvas units, from the middle of the screen.
		/// </summary>
		private static Vector2 ToTable(Vector3 screenPoint)
		{
			if (Constant.instance.camWidth == 0) Constant.instance.InitConstant();
			float unit = Constant.instance.canvasHeight / Screen.height;
			return new Vector2((screenPoint.x - Screen.width / 2f) * unit, (screenPoint.y - Screen.height / 2f) * unit);
		}

		/// <summary>
		/// The fish the auto-aim follows: one touched becomes the target; a target that is gone is
		/// replaced by the biggest fish on the table. The seat marks the fish it locks.
		/// </summary>
		private Fish FindTarget(BancaGameLogic logic, bool touching, Vector2 point)
		{
			Fish current = null;
			foreach (Fish fish in logic.fishCollection)
			{
				if (!IsAlive(fish)) continue;
				if (touching && ((Vector2)fish.GetTransform().position - point).magnitude < 80f) { current = fish; break; }
				if (fishTarget != null && fish.GetTransform().gameObject == fishTarget) current = fish;
			}
			if (current == null)
			{
				foreach (Fish fish in logic.fishCollection)
				{
					if (IsAlive(fish) && (current == null || fish.fishProperties.fishType > current.fishProperties.fishType)) current = fish;
				}
			}
			GameObject chosen = current == null ? null : current.GetTransform().gameObject;
			if (chosen != fishTarget && logic.mainActor.actorUI != null)
			{
				if (current != null) logic.mainActor.actorUI.LockFishTargetUI(current);
				else logic.mainActor.actorUI.HideItemLockFish();
			}
			fishTarget = chosen;
			return current;
		}

		private static bool IsAlive(Fish fish)
		{
			return fish.fishProperties.currentFishStatus == FISH_STATUS.MOVE && fish.GetTransform() != null;
		}

		/// <summary>
		/// The gun turns and fires; the bullet flies from it, and the shot goes to the server with
		/// its velocity as the table stands for seat 1.
		/// </summary>
		private void Shoot(BancaGameLogic logic, Vector2 direction, Fish target, float speed)
		{
			MainActor mainActor = logic.mainActor;
			if (direction.sqrMagnitude < 0.01f) direction = lastAim;
			direction = direction.normalized;
			lastAim = direction;
			int sittingId = mainActor.ActorProperties.sittingId;
			Vector2 velocity = SlicePosition.GetPositionSliceBySittingId(sittingId, direction * speed);
			string bulletInfo = JsonConvert.SerializeObject(new
			{
				bulletId = mainActor.ActorProperties.peerId + "-" + (++shotCount),
				sittingId,
				velocityX = velocity.x,
				velocityY = velocity.y,
				targetFishId = target == null ? 0 : target.fishProperties.fishId,
			});
			mainActor.EffectShooting(direction);
			logic.bulletCollection.AddBullet(new Bullet(mainActor, logic, new BulletProperties(bulletInfo, sittingId)));
			if (Singleton<ScreenManager>.Instance.currentScreen == SCREEN_CODE.OFFLINE)
			{
				LogicOffline.Instance.ListenShot(bulletInfo);
				return;
			}
			ObroTorCountTimeInGame._instance.OnAction();
			SendRequest.MST_Client_Shot(new Dictionary<byte, object> { { 1, bulletInfo } });
		}
	}
}
