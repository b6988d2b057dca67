/*
 * Runs the on-screen panel for one seated player in the fishing game. Awake finds the child
 * widgets by name and wires the gun buttons. Setup then binds an Actor, places and scales the
 * panel for that seat, and subscribes ShowActorInfo to the actor's info changes. The high-score
 * badge and the jackpot icon each animate in their own coroutine, and restarting one stops its old
 * run and resets its timer. Gun buttons cycle through gun ids with a cooldown and send the change
 * request either to offline logic or to the server, depending on the current screen. Setup must
 * run before anything that reads actorProp or apprehendUI.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using System;
using UnityEngine.UI;

namespace ObroTor
{
     public class ActorUI : MonoBehaviour
    {
        private ActorProperties actorProp;
        private Text txtNameActor;
        private Text txtBalanceActor, txtShotPrice, txtHighestScore;
        private Transform _transform;
        private Image imgHighestScore;
        private float timeShow;
        private float timeShowJackpot;
        /// <summary>
        /// Each animation timer advances by deltaTime divided by this value, so one 0-to-1 segment
        /// lasts 0.5 seconds.
        /// </summary>
        private float timeAllShow = 0.5f;
        /// <summary>
        /// Counts the jackpot swings that have finished; the jackpot coroutine stops after 9.
        /// </summary>
        private int numShow;
        private Button btnPrevGun, btnNextGun;
        private Image imgIconCursorTarget;
        private GameObject gameLockFish;
        private Image imgIconKillElectricFish;
        private Image imgJackpot, groupFrameAvt;
        private KillElectricFishUI killElectricFishUI;
        private Image imgJackpotIcon;
        private ApprehendUI apprehendUI;
        /// <summary>
        /// Time.time of the last accepted gun change, used for the click cooldown.
        /// </summary>
        private float timeDelayClickChangeGun;
        private Coroutine highScoreCoroutine, jackpotCoroutine;

        /// <summary>
        /// When true, Update sends a random gun change every 300 seconds.
        /// </summary>
        public bool isAuto;
        private float _elapsed;

        /// <summary>
        /// Hides Component.transform and caches base.transform on first access, so later reads skip
        /// the engine lookup.
        /// </summary>
        public Transform transform
        {
            get
            {
                if (_transform == null)
                {
                    _transform = base.transform;
                }
                return _transform;
            }
        }

        void Awake()
        {
            Init();
        }

        void Init()
        {
            // Every lookup searches by name under this GameObject, so the panel prefab must
            // contain children with these AppConstants names.
            txtNameActor = MiniDragonUtils.FindChildByName<Text>(gameObject, AppConstants.txtNameActor);
            txtBalanceActor = MiniDragonUtils.FindChildByName<Text>(gameObject, AppConstants.txtBalanceActor);
            txtShotPrice = MiniDragonUtils.FindChildByName<Text>(gameObject, AppConstants.txtShotPrice);
            imgHighestScore = MiniDragonUtils.FindChildByName<Image>(gameObject, AppConstants.imgHighestScore);
            txtHighestScore = MiniDragonUtils.FindChildByName<Text>(gameObject, AppConstants.txtHighestScore);
            btnNextGun = MiniDragonUtils.FindChildByName<Button>(gameObject, AppConstants.btnNextGun);
            btnNextGun.onClick.AddListener(NextGunButtonClick);
            btnPrevGun = MiniDragonUtils.FindChildByName<Button>(gameObject, AppConstants.btnPrevGun);
            btnPrevGun.onClick.AddListener(PrevGunButtonClick);
            imgIconCursorTarget = MiniDragonUtils.FindChildByName<Image>(gameObject, AppConstants.imgIconCursorTarget);
            imgJackpot = MiniDragonUtils.FindChildByName<Image>(gameObject, AppConstants.imgJackpot);
            groupFrameAvt = MiniDragonUtils.FindChildByName<Image>(gameObject, AppConstants.imgGD);
            imgIconKillElectricFish = MiniDragonUtils.FindChildByName<Image>(gameObject, AppConstants.imgIconKillflyingFish);
            killElectricFishUI = MiniDragonUtils.FindChildByName<KillElectricFishUI>(gameObject, AppConstants.effectKillElectricFish);
            imgJackpotIcon = MiniDragonUtils.FindChildByName<Image>(gameObject, AppConstants.imgJackpot);
        }

        void Init(int idx)
        {
            // Needs actorProp and apprehendUI to be set already, which is why Setup assigns both
            // before calling this overload.
            int sittingId = actorProp.sittingId;
            Vector3 actorInfoLocalPositionBySittingId = AppUtils.GetActorInfoLocalPositionBySittingId(sittingId);
            // The seat's base position goes through SlicePosition with idx, the local viewer's
            // seat, so the same seat can land in a different spot for each viewer. The apprehend
            // UI is moved to the same point.
            transform.localPosition = SlicePosition.GetPositionSliceBySittingId(idx, actorInfoLocalPositionBySittingId);
            apprehendUI.transform.localPosition = transform.localPosition;

            Vector3 actorInfoLocalScaleBySittingId = AppUtils.GetActorInfoLocalScaleBySittingId(sittingId);
            transform.localScale = SlicePosition.GetPositionSliceBySittingId(idx, actorInfoLocalScaleBySittingId);
            // The same sliced scale is passed on to the child widgets; the Vector3 is implicitly
            // narrowed to Vector2 here.
            Init(SlicePosition.GetPositionSliceBySittingId(idx, actorInfoLocalScaleBySittingId));
        }
        /// <summary>
        /// Vị trí set scale cho các item đối vs chính mình
        /// </summary>
        private void Init(Vector2 scale) 
        {
            // Assigning a Vector2 to localScale converts it to a Vector3 with z = 0 for each of
            // these widgets.
            txtBalanceActor.transform.localScale = scale;
            txtShotPrice.transform.localScale = scale;
            txtHighestScore.transform.localScale = scale;
            imgJackpot.transform.localScale = scale;
            killElectricFishUI.transform.localScale = scale;
            apprehendUI.transform.localScale = scale;
            imgIconKillElectricFish.transform.localScale = scale;
            // The name text is drawn at 80% of the panel scale and keeps a nonzero z. For example,
            // a scale of (1, 1) gives (0.8, 0.8, 0.8).
            txtNameActor.transform.localScale = new Vector3(0.8f * scale.x, 0.8f * scale.y, 0.8f);
        }

        /// <summary>
        /// Đây là hàm setup chính UI trc khi dc hiển thị
        /// </summary>
        public void Setup(Actor actor, int idx, ApprehendUI apprehend)
        {
            actorProp = actor.ActorProperties;
            apprehendUI = apprehend;
            // From here on, every info change on the actor refreshes the name and balance texts.
            actor.RegisterActionWhenChangeInfo(ShowActorInfo);
            Init(idx);
            // Cancels any badge or jackpot animation left over from an earlier binding of this
            // panel.
            StopAllCoroutines();
            // isMe is true only when the actor sits in the viewer's seat idx.
            SetActorUI(actor.ActorProperties.sittingId == idx);
        }

        private void SetActorUI(bool isMe)
        {
            // Only the local player's panel shows the gun-switch buttons.
            btnNextGun.gameObject.SetActive(isMe);
            btnPrevGun.gameObject.SetActive(isMe);
            apprehendUI.SetUIPlayer(isMe);
            // The translated avatar id is written back into the shared ActorProperties, not only
            // displayed.
            actorProp.avatarID = Singleton<GateGameTranslate>.Instance.GetAvatar(actorProp.avatarID, actorProp.peerId, isMe);

            // The avatar sprite is shown in the kill-electric-fish icon image.
            imgIconKillElectricFish.sprite = BDontDestroySingleton<ResourcesManager>.Instance.LoadAvatar(actorProp.avatarID);

            ShowFrameAvatar();
            SetJackopt();
        }

        private void SetJackopt() 
        {
            imgJackpotIcon.sprite = Singleton<GateGameTranslate>.Instance.SpriteImgJackpot();
        }

        private void ShowFrameAvatar() 
        {
            // The avatar frame appears only from level 4 upward.
            if (actorProp.currentLevel >= 4)
            {
                groupFrameAvt.gameObject.SetActive(true);
            }
            else {
                groupFrameAvt.gameObject.SetActive(false);
            }
        }

        public void ShowActorInfo()
        {
            // Guards callbacks that arrive before Setup has bound an actor.
            if (actorProp == null)
                return;

             string nickname = Singleton<GateGameTranslate>.Instance.FormatNamePlayer(actorProp.nickName);
            txtNameActor.text = nickname;
            long balance = actorProp.money;
            // A negative balance is shown as 0; actorProp.money itself is left unchanged.
            if (balance < 0)
                balance = 0L;

            txtBalanceActor.text = AppUtils.formatMoney4(balance);
        }

        public void OnShowHightScore(long res)
        {
            // The text is updated on every call, even if the badge is already animating, and the
            // animation restarts from zero.
            txtHighestScore.text = AppUtils.formatMoney4(res);
            if (highScoreCoroutine != null)
            {
                StopCoroutine(highScoreCoroutine);
            }
            timeShow = 0f;
            // The badge and text are turned back on only if an earlier run hid them.
            if (!imgHighestScore.gameObject.activeInHierarchy)
            {
                imgHighestScore.gameObject.SetActive(true);
                txtHighestScore.gameObject.SetActive(true);
            }
            highScoreCoroutine = StartCoroutine(IEOnShowHightScore());
        }

        /// <summary>
        /// timeShow runs from 0 to 3 in steps of deltaTime / 0.5, which is about 1.5 seconds in
        /// total. At 60 fps each step is about 0.033, so each of the three segments takes roughly
        /// 30 frames. In each segment the badge turns a further 360 degrees while the text swings
        /// between +40 and -40. Vector3.Lerp clamps its t, so a step that overshoots a segment
        /// boundary shows that segment's end pose.
        /// </summary>
        IEnumerator IEOnShowHightScore()
        {
            while (timeShow < 3f)
            {
                if (timeShow < 1f)
                {
                    timeShow += Time.deltaTime / timeAllShow;
                    imgHighestScore.transform.localRotation = Quaternion.Euler(Vector3.Lerp(new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 360f), timeShow));
                    txtHighestScore.transform.localRotation = Quaternion.Euler(Vector3.Lerp(new Vector3(0f, 0f, 40f), new Vector3(0f, 0f, -40f), timeShow));
                    yield return null;
                }
                else if (timeShow > 1f && timeShow < 2f)
                {
                    timeShow += Time.deltaTime / timeAllShow;
                    imgHighestScore.transform.localRotation = Quaternion.Euler(Vector3.Lerp(new Vector3(0f, 0f, 360f), new Vector3(0f, 0f, 720f), timeShow - 1));
                    txtHighestScore.transform.localRotation = Quaternion.Euler(Vector3.Lerp(new Vector3(0f, 0f, -40f), new Vector3(0f, 0f, 40f), timeShow - 1));
                    yield return null;
                }
                else
                {
                    timeShow += Time.deltaTime / timeAllShow;
                    imgHighestScore.transform.localRotation = Quaternion.Euler(Vector3.Lerp(new Vector3(0f, 0f, 720f), new Vector3(0f, 0f, 1080f), timeShow - 2));
                    txtHighestScore.transform.localRotation = Quaternion.Euler(Vector3.Lerp(new Vector3(0f, 0f, 40f), new Vector3(0f, 0f, -40f), timeShow - 2));
                    yield return null;
                }
            }
            // Reached only when the loop ends; a run stopped by StopCoroutine leaves both widgets
            // visible.
            imgHighestScore.gameObject.SetActive(false);
            txtHighestScore.gameObject.SetActive(false);
        }

        /// <summary>
        /// Hàm này gọi khi bắt dc cá đặc biệt thì hiệu ứng sẽ chạy trc người bắn
        /// </summary>
        public void ShowEffectKillElectricFish(long value)
        {
            // The effect object is activated before ShowEffect so that the effect can run on an
            // active object.
            killElectricFishUI.gameObject.SetActive(true);
            killElectricFishUI.ShowEffect(value);
        }

        public void ShowEffectKillJackpot()
        {
            if (jackpotCoroutine != null)
            {
                StopCoroutine(jackpotCoroutine);
            }
            // Resetting both counters makes a repeated jackpot start a fresh 9-swing cycle instead
            // of continuing the old one.
            timeShowJackpot = 0f;
            numShow = 0;
            if (!imgJackpot.gameObject.activeInHierarchy)
            {
                imgJackpot.gameObject.SetActive(true);

            }
            jackpotCoroutine = StartCoroutine(ShowEffectKillJackpotCoroutine());
        }

        /// <summary>
        /// Each swing lasts one timer unit of 0.5 seconds, so 9 swings take about 4.5 seconds. Even
        /// swings go from -20 to +20 degrees and odd swings go back, which rocks the icon. When the
        /// timer reaches 1, it is reset to 0 before the rotation is applied, so that frame shows
        /// the start of the next swing.
        /// </summary>
        IEnumerator ShowEffectKillJackpotCoroutine()
        {
            while (numShow < 9)
            {
                timeShowJackpot += Time.deltaTime / timeAllShow;
                if (timeShowJackpot >= 1)
                {
                    numShow++;
                    timeShowJackpot = 0;
                }
                if (numShow % 2 == 0)
                {                   
                    imgJackpot.transform.localRotation = Quaternion.Euler(Vector3.Lerp(new Vector3(0f, 0f, -20f), new Vector3(0f, 0f, 20f), timeShowJackpot));
                    yield return null;
                }
                else
                {
                    imgJackpot.transform.localRotation = Quaternion.Euler(Vector3.Lerp(new Vector3(0f, 0f, 20f), new Vector3(0f, 0f, -20f), timeShowJackpot));
                    yield return null;
                }
            }
            // As with the badge, the icon is hidden only when the loop completes.
            imgJackpot.gameObject.SetActive(false);
        }

        public void ChangeGunButtonClick(bool value)
        {           
            // ChangeGunDelayTime is in milliseconds; a value of 500, for example, blocks clicks
            // within 0.5 seconds of the last accepted one.
            if (Time.time < timeDelayClickChangeGun + (Fishing2ApiConfig.Instance.gameData.GameParameter.ChangeGunDelayTime / 1000f))
            {
                return;
            }
            // The timestamp is taken before the request is sent, so the cooldown starts whatever
            // the outcome of the request.
            timeDelayClickChangeGun = Time.time;
            if (value)
            {
                // The ids wrap around: next after GUN_ID_9 goes to GUN_ID_1, and previous before
                // GUN_ID_1 goes to GUN_ID_9. currentGunID is not changed here; only a request is
                // sent.
                if (actorProp.currentGunID < CONFIG.GUN_ID_9)
                {
                    SendRequestChangTypeGun(actorProp.currentGunID + 1);
                }
                else
                {
                    SendRequestChangTypeGun(CONFIG.GUN_ID_1);
                }
            }
            else if (actorProp.currentGunID > CONFIG.GUN_ID_1)
            {
                SendRequestChangTypeGun(actorProp.currentGunID - 1);
            }
            else
            {
                SendRequestChangTypeGun(CONFIG.GUN_ID_9);
            }

        }

        private void NextGunButtonClick()
        {
            ChangeGunButtonClick(true);
        }

        private void PrevGunButtonClick()
        {
            ChangeGunButtonClick(false);
        }

        public void SendRequestChangTypeGun(int idType)
        {
            // On any screen other than OFFLINE or INGAME, the request is dropped.
            if (Singleton<ScreenManager>.Instance.currentScreen == SCREEN_CODE.OFFLINE)
            {
                LogicOffline.Instance.ListenChangeGun(idType, actorProp.sittingId);
            }
            else if (Singleton<ScreenManager>.Instance.currentScreen == SCREEN_CODE.INGAME)
            {
                // Key 1 of the payload carries the requested gun id.
                Dictionary<byte, object> dataSend = new Dictionary<byte, object>();
                dataSend[1] = idType;
                SendRequest.MST_Client_Change_Type_Gun(dataSend);
            }

        }

        /// <summary>
        /// The price is shown as a plain number, without the formatMoney4 formatting used for the
        /// balance.
        /// </summary>
        public void UpdatePriceShot()
        {
            long price = GetMoneyPerShotByCurrentGunId(actorProp.currentGunID);
            txtShotPrice.text = price.ToString();
        }

        public long GetMoneyPerShotByCurrentGunId(int pGunId)
        {
            // This starting value makes any id outside GUN_ID_1 to GUN_ID_9 fall back to the first
            // gun's price.
            long pPrice = CONFIG.GUN_ID_1_MONEY;

            if (pGunId == CONFIG.GUN_ID_1)
            {
                pPrice = CONFIG.GUN_ID_1_MONEY;
            }
            else if (pGunId == CONFIG.GUN_ID_2)
            {
                pPrice = CONFIG.GUN_ID_2_MONEY;
            }
            else if (pGunId == CONFIG.GUN_ID_3)
            {
                pPrice = CONFIG.GUN_ID_3_MONEY;
            }
            else if (pGunId == CONFIG.GUN_ID_4)
            {
                pPrice = CONFIG.GUN_ID_4_MONEY;
            }
            else if (pGunId == CONFIG.GUN_ID_5)
            {
                pPrice = CONFIG.GUN_ID_5_MONEY;
            }
            else if (pGunId == CONFIG.GUN_ID_6)
            {
                pPrice = CONFIG.GUN_ID_6_MONEY;
            }
            else if (pGunId == CONFIG.GUN_ID_7)
            {
                pPrice = CONFIG.GUN_ID_7_MONEY;
            }
            else if (pGunId == CONFIG.GUN_ID_8)
            {
                pPrice = CONFIG.GUN_ID_8_MONEY;
            }
            else if (pGunId == CONFIG.GUN_ID_9)
            {
                pPrice = CONFIG.GUN_ID_9_MONEY;
            }

            return pPrice;
        }

        public void EffectTargetInUser(bool isTurnTarget)
        {
            imgIconCursorTarget.gameObject.SetActive(isTurnTarget);
            // Turning targeting off also hides the lock marker and returns it to this panel.
            if (!isTurnTarget)
            {
                HideItemLockFish();
            }
        }

        public void LockFishTargetUI(Fish fish)
        {
            // The lock marker is created lazily under this panel on first use and is reused
            // afterwards.
            if (gameLockFish == null)
            {
                gameLockFish = MiniDragonUtils.createGO(PrefabManager.ItemLockFishPrefab, gameObject);
            }
            gameLockFish.SetActive(true);
            // Reparenting under the fish makes the marker follow it. The offset depends on the
            // fish type, and the scale is reset because the new parent's scale differs.
            gameLockFish.transform.SetParent(fish.GetTransform());
            gameLockFish.transform.localPosition = AppUtils.GetPositionLockIconByFishType(fish.fishProperties.fishType);
            gameLockFish.transform.localScale = Vector3.one;
        }

        public void HideItemLockFish()
        {
            if (gameLockFish == null)
            {
                // Creates the marker if it does not exist yet, so hiding always leaves one parked
                // under this panel and keeps it from being destroyed along with a fish.
                gameLockFish = MiniDragonUtils.createGO(PrefabManager.ItemLockFishPrefab, gameObject);
            }      
            gameLockFish.SetActive(false);
            gameLockFish.transform.SetParent(transform);
        }

        public void Dispose()
        {
            if(gameLockFish != null)
            {
                // The marker is handed to the pool manager; the apprehend UI and this panel are
                // then destroyed immediately, so Setup must have assigned apprehendUI.
                ObjectPoolManager.Inst.RemoveEffect(gameLockFish);
            }
           
            GameObject.DestroyImmediate(apprehendUI.gameObject);
            GameObject.DestroyImmediate(gameObject);
        }

        void Update()
        {
            if (isAuto)
            {
                // The timer accumulates only while isAuto is true and resets after each 300-second
                // interval.
                _elapsed += Time.deltaTime;
                if (_elapsed > 300f)
                {
                    _elapsed = 0;
                    // Random.Range with int arguments excludes the upper bound, so this picks gun
                    // id 1, 2 or 3.
                    SendRequestChangTypeGun(UnityEngine.Random.Range(1, 4));
                }
            }
        }
    }
}
