/*
 * Drives one player's gun on screen. Setup finds child images by name, places and orients the gun
 * from the actor's sitting id, then loads the gun sprite and its muzzle-flash frames through
 * ChangeGunUI. The aiming methods rotate the transform toward a direction, the mouse, an auto
 * target or by keyboard steps, and EffectShot plays a short flash animation plus a tween on the
 * gun image. The actor, child images and flash frames are shared state filled by Setup, so Setup
 * must run before the other methods. ClearAll nulls that state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;


namespace ObroTor
{
	public class GunUI : MonoBehaviour
	{
		private Actor _actor;
		private ObroTorTweenPathScale _chargeShoot;
		
		private Image _imgGunFisrt;
		private Transform _cachetTransfrom;
		private Image _efGun;
		
		
		/// <summary>
		/// Four muzzle-flash frames, filled by SetUpThumbnailEffect and stepped through by
		/// ShowEffectGunFire.
		/// </summary>
		private Sprite[] _sprEfGun = new Sprite[4];
		
		private int _currentType;
		
		private int _efGunIndex;
		private float _timeCounterEf;


		private Image _purpleEff;

		
		/// <summary>
		/// Hides Component.transform with a lookup that is cached on first access.
		/// </summary>
		public Transform transform
		{
			get 
			{
				if (_cachetTransfrom == null) 
				{
					_cachetTransfrom = base.transform;
				}
				
				return _cachetTransfrom;
			}
		}
		
		
		
		
		
		void FindAllObjectInGun()
		{
			
			// The tween and the gun image come from the same "img_gun1" child, so the shot tween
			// moves the gun image itself.
			_chargeShoot = MiniDragonUtils.FindChildByName<ObroTorTweenPathScale>(gameObject, "img_gun1");
			_imgGunFisrt = MiniDragonUtils.FindChildByName <Image>(gameObject, "img_gun1");
			_efGun = MiniDragonUtils.FindChildByName<Image>(gameObject, "Img_Shotting");
			_purpleEff = MiniDragonUtils.FindChildByName<Image>(gameObject, "img_Purple");

		}
		
		/// <summary>
		/// The base position comes from the actor's sitting id and is then adjusted by
		/// SlicePosition using Setup's id. A seat that ends above the origin (y &gt; 0) is turned
		/// 180 degrees so the gun faces the other way.
		/// </summary>
		private void SetupOwnPosition(int id)
		{
			int sittingId = _actor.ActorProperties.sittingId;
 			Vector2 localPostion2 = AppUtils.GetGunLocalPositionBySittingId(sittingId);
			transform.localPosition = SlicePosition.GetPositionSliceBySittingId(id, localPostion2);
			if(transform.localPosition.y > 0)
				transform.Rotate(new  Vector3(0f, 0f, 180f));
		}
		
	
		
		public void GunLookAt(Vector2 dir)
		{
			// With Vector3.forward as forward and dir as up, the gun's local y axis turns toward
			// dir within the screen plane.
			transform.rotation = Quaternion.LookRotation (Vector3.forward, dir);
		}
		
		public void GunLookAt()
		{

			// fix bug lỗi di chuyển súng tại UI
			float tempPosMouse = Camera.main.ScreenToWorldPoint(Input.mousePosition).y;
			
			// If the mouse is below the gun in world y, the rotation stays as it is.
			if(tempPosMouse < transform.position.y)
			{
				return;
			}
			Vector3 direction = (Camera.main.ScreenToWorldPoint (Input.mousePosition) - transform.position).normalized;
			transform.rotation = Quaternion.LookRotation (Vector3.forward, direction);
		}
		
		public void GunLookAtAuto(Vector3 target)
		{
			// Subtracts localPosition, so target must be given in the parent's local space.
			Vector3 direction = (target - transform.localPosition).normalized;
			transform.rotation = Quaternion.LookRotation (Vector3.forward, direction);
		}
		
		
		
		
		/// <summary>
		/// Changes z by angle degrees only inside allowed bands. A left turn needs z above 270 or
		/// at most 150; a right turn needs z below 90 or at least 200. For example, z=100 turning
		/// left by 5 becomes 95, while z=200 turning left does not move.
		/// </summary>
		public void RotationByKeyBoard(bool leftRotation, float angle)
		{

			if(leftRotation)
			{
				if(transform.localEulerAngles.z > 270 || transform.localEulerAngles.z <= 150)
				{
					transform.eulerAngles = new Vector3(0, 0, transform.localEulerAngles.z - angle);
				}
			}
			else
			{
				if(transform.localEulerAngles.z < 90 || transform.localEulerAngles.z >= 200)
				{
					transform.eulerAngles = new Vector3(0, 0, transform.localEulerAngles.z + angle);
				}
				
			}
		}
		
		
		
		/// <summary>
		/// The order matters. Children must be found and _actor set before SetupOwnPosition reads
		/// the sitting id and ChangeGunUI uses the images.
		/// </summary>
		public void Setup(Actor mActor, int id)
		{
			FindAllObjectInGun();
			_sprEfGun = new Sprite[4];
			_actor = mActor;
			SetupOwnPosition(id);
			ChangeGunUI();
		}
		
		public void ChangeGunUI()
		{
			// The icon is loaded first because SetUpCurrentEffect reads the gun image size after
			// SetNativeSize.
			SetUpCurrentGunIcon();
			SetUpCurrentEffect();
			PlayChangeGunEff();
		}
		
		void SetUpCurrentGunIcon()
		{
			string gunId = GetGunId(_actor.ActorProperties.currentGunID);
			_imgGunFisrt.sprite = PrefabManager.GunSprite(gunId);
			_imgGunFisrt.SetNativeSize();
		}
		
		public Transform GetTransFire()
		{
			return _efGun.transform;
		}
		
		
		void PlayChangeGunEff()
		{
			_purpleEff.gameObject.SetActive(true);
			StartCoroutine(HideEffChangeGun());

			BSingleton<AudioManager>.Instance.PlayChangeGunSound();
		}
		
		
		
		IEnumerator HideEffChangeGun()
		{
			// The purple change-gun flash stays visible for 0.1 seconds.
			yield return new WaitForSeconds(0.1f);
			_purpleEff.gameObject.SetActive(false);
		}
		
		
		
		public void EffectShot()
		{
			ShowEffectShoting();

			_chargeShoot.PlayTween(null);
		}
		
		
		
		void ShowEffectShoting()
		{
			_efGun.gameObject.SetActive(true);
			
			_timeCounterEf = 0;
			_efGunIndex = 0;

			StartCoroutine(ShowEffectGunFire());
		}
		
		
		
		IEnumerator ShowEffectGunFire()
		{
			// Moves to the next frame each time accumulated deltaTime reaches 0.1 s, showing
			// frames 1 to 3. At 60 fps the counter fills in about six frames, so the flash lasts
			// about 0.3 s before it hides.
			while(_efGunIndex < _sprEfGun.Length -1)
			{
				_timeCounterEf += Time.deltaTime / 0.1f;
				
				if(_timeCounterEf >= 1) 
				{
					_timeCounterEf = 0; 
					_efGunIndex++;
					
					_efGun.sprite = _sprEfGun[_efGunIndex];
				}
				
				yield return null;
			}
			_efGun.gameObject.SetActive(false);
		}
		
		
		
		
		void SetUpCurrentEffect()
		{
			SetUpThumbnailEffect(_actor.ActorProperties.currentGunID);
			
			_efGun.gameObject.SetActive(false);
			_efGun.sprite = _sprEfGun[0];
			_efGun.SetNativeSize();
			
			


			
			
			// The flash sits above the gun along local y, at half the gun height plus half the
			// flash height. From there it takes 15 off below GUN_ID_3, adds 23 for guns 4 to 6,
			// and uses the full gun height for GUN_ID_8. For example, a gun 100 high with a flash
			// 40 high gives 70, or 55 below GUN_ID_3.
			float offsetWeightGun = 0f;
			if(_actor.ActorProperties.currentGunID < CONFIG.GUN_ID_3)
			{
				offsetWeightGun = _imgGunFisrt.rectTransform.sizeDelta.y / 2f + _efGun.rectTransform.sizeDelta.y / 2f - 15;
			}
			else if (_actor.ActorProperties.currentGunID == CONFIG.GUN_ID_8)
			{
				offsetWeightGun = _imgGunFisrt.rectTransform.sizeDelta.y;
			}
			else if (_actor.ActorProperties.currentGunID == CONFIG.GUN_ID_4 || _actor.ActorProperties.currentGunID == CONFIG.GUN_ID_5  || _actor.ActorProperties.currentGunID == CONFIG.GUN_ID_6 )
			{
				offsetWeightGun = _imgGunFisrt.rectTransform.sizeDelta.y / 2f + _efGun.rectTransform.sizeDelta.y / 2f + 23;
			}
			else 
			{
				offsetWeightGun = _imgGunFisrt.rectTransform.sizeDelta.y / 2f + _efGun.rectTransform.sizeDelta.y / 2f;
			}
			_efGun.transform.localPosition = new Vector3(0f, offsetWeightGun,0);
		}
		
		
		void SetUpThumbnailEffect(int gundId)
		{
				// Type 1 (GUN_ID_8) fills all four slots with "<gun>_1". Type 3 loads _fx_1 to
				// _fx_3 and repeats _fx_3 in the last slot, for example sung_2_fx_1, sung_2_fx_2,
				// sung_2_fx_3, sung_2_fx_3.
				_currentType = GetListShootingEffect(gundId);
				if(_currentType == 1)
				{
					for (int i = 0; i < _sprEfGun.Length; i++) 
					{
						_sprEfGun[i] = PrefabManager.GunSprite(GetGunId(_actor.ActorProperties.currentGunID) + "_1");
					}
				}
				else
				{
					for (int i = 0; i < _currentType; i++)
					{
						_sprEfGun[i] = PrefabManager.GunSprite(GetGunId(_actor.ActorProperties.currentGunID) + "_fx_" + (i+ 1 ));
					}
					for (int i = _currentType; i < _sprEfGun.Length; i++)
					{
						_sprEfGun[i] = PrefabManager.GunSprite(GetGunId(_actor.ActorProperties.currentGunID) + "_fx_" +_currentType );
					}
				}
		}
		
		
		/// <summary>
		/// Maps a gun id to its sprite base name; an unknown id falls back to "sung_1".
		/// </summary>
		string GetGunId(int gunID)
		{
			string gunId = "sung_1";
			if(gunID == CONFIG.GUN_ID_1)
			{
				gunId = "sung_1";
			}
			else if(gunID == CONFIG.GUN_ID_2)
			{
				gunId = "sung_2";
			}
			else if(gunID == CONFIG.GUN_ID_3)
			{
				gunId = "sung_3";
			}
			else if(gunID == CONFIG.GUN_ID_4)
			{
				gunId = "sung_4";
			}
			else if(gunID == CONFIG.GUN_ID_5)
			{
				gunId = "sung_5";
			}
			else if(gunID == CONFIG.GUN_ID_6)
			{
				gunId = "sung_6";
			}
			else if(gunID == CONFIG.GUN_ID_7)
			{
				gunId = "sung_7";
			}
			else if(gunID == CONFIG.GUN_ID_8)
			{
				gunId = "sung_8";
			}
			else if(gunID == CONFIG.GUN_ID_9)
			{
				gunId = "sung_9";
			}
			
			return gunId;
		}
		
		
		/// <summary>
		/// Frame-count type: 1 for GUN_ID_8, 3 for every other gun.
		/// </summary>
		int GetListShootingEffect(int gunID)
		{
			int type = 3;
			if(gunID == CONFIG.GUN_ID_8)
			{
				type = 1;
			}
			return type;
		}
		
		/// <summary>
		/// Setup reassigns every field nulled here, so a cleared gun can be set up again.
		/// </summary>
		public void ClearAll()
		{
			_actor = null;
			_imgGunFisrt = null;
			_chargeShoot = null;
			_efGun = null;
			_sprEfGun = null;
		}
		
	}
}
