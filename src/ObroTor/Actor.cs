using System;
using System.Collections.Generic;
using UnityEngine;

namespace ObroTor
{
	/// <summary>
	/// A player at the table: its properties and, when it has a seat, its seat's info, capture
	/// marker and gun, made from their prefabs. Changes of its info call the actions registered
	/// for them.
	/// </summary>
	public class Actor
	{
		private readonly List<Action> changeInfoActions = new List<Action>();
		public ActorUI actorUI;
		public GunUI gunUI;

		/// <summary>
		/// hasSeat makes the seat's objects; mainSittingId is the seat of the player who watches,
		/// which decides how the table is turned.
		/// </summary>
		public Actor(ActorProperties actorProperties, int mainSittingId, bool hasSeat)
		{
			ActorProperties = actorProperties;
			if (hasSeat) CreateUI(mainSittingId);
		}

		public ActorProperties ActorProperties { get; private set; }

		private void CreateUI(int mainSittingId)
		{
			InGameManager inGame = Singleton<InGameManager>.Instance;
			ApprehendUI apprehend = MiniDragonUtils.createGO(PrefabManager.ApprehendActorPrefab, inGame.ApprehendActorContainerObject).GetComponent<ApprehendUI>();
			apprehend.name = "Apprehend" + ActorProperties.sittingId;
			actorUI = MiniDragonUtils.createGO(PrefabManager.ActorInfoPrefab, inGame.ActorInfoContainObject).GetComponent<ActorUI>();
			actorUI.name = "Actor" + ActorProperties.sittingId;
			actorUI.Setup(this, mainSittingId, apprehend);
			actorUI.ShowActorInfo();
			actorUI.UpdatePriceShot();
			gunUI = MiniDragonUtils.createGO(PrefabManager.GunPrefab, inGame.GunContainObject).GetComponent<GunUI>();
			gunUI.name = "Gun" + ActorProperties.sittingId;
			gunUI.Setup(this, mainSittingId);
		}

		public void RegisterActionWhenChangeInfo(Action action)
		{
			changeInfoActions.Add(action);
		}

		protected void ClearActionWhenChangeInfo()
		{
			changeInfoActions.Clear();
		}

		private void ChangeInfo()
		{
			foreach (Action action in changeInfoActions.ToArray()) action();
		}

		public virtual void SetInGameBalance(long money)
		{
			ActorProperties.money = money;
			ChangeInfo();
		}

		public void ChangeGun(int gunId)
		{
			ActorProperties.prevGunID = ActorProperties.currentGunID;
			ActorProperties.currentGunID = gunId;
			if (actorUI != null) actorUI.UpdatePriceShot();
			if (gunUI != null) gunUI.ChangeGunUI();
			else BSingleton<AudioManager>.Instance.PlayChangeGunSound();
		}

		public void ChangeTurnTarget(bool isTurnTarget)
		{
			ActorProperties.isTurnTarget = isTurnTarget;
			if (actorUI != null) actorUI.EffectTargetInUser(isTurnTarget);
		}

		/// <summary>
		/// The seat shows the big win.
		/// </summary>
		public void EffectKillBigFish(long reward)
		{
			if (actorUI != null) actorUI.OnShowHightScore(reward);
		}

		/// <summary>
		/// Another player's shot: its gun turns to the direction and fires.
		/// </summary>
		public void EffectShootingOtherPlayer(Vector2 direction)
		{
			EffectShooting(direction);
		}

		/// <summary>
		/// The gun turns to the direction and fires, with the sound of its kind.
		/// </summary>
		public void EffectShooting(Vector2 direction)
		{
			if (gunUI != null)
			{
				gunUI.GunLookAt(direction);
				gunUI.EffectShot();
			}
			int gun = ActorProperties.currentGunID;
			if (gun <= CONFIG.GUN_ID_3) BSingleton<AudioManager>.Instance.PlaySoundGun123();
			else if (gun <= CONFIG.GUN_ID_6) BSingleton<AudioManager>.Instance.PlaySoundGun456();
			else if (gun == CONFIG.GUN_ID_7) BSingleton<AudioManager>.Instance.PlaySoundGun7();
			else if (gun == CONFIG.GUN_ID_8) BSingleton<AudioManager>.Instance.PlaySoundGun8();
			else BSingleton<AudioManager>.Instance.PlaySoundGun9();
		}

		/// <summary>
		/// Takes the player's seat objects off the table.
		/// </summary>
		public void Remove()
		{
			changeInfoActions.Clear();
			if (actorUI != null) actorUI.Dispose();
			actorUI = null;
			if (gunUI != null)
			{
				gunUI.ClearAll();
				UnityEngine.Object.DestroyImmediate(gunUI.gameObject);
			}
			gunUI = null;
		}
	}
}
