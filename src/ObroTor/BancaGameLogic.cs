/*
 * Applies server game events to the client's in-game state: it owns the actor, bullet and fish
 * collections, the room properties and the local main actor, and turns each handler call into
 * collection changes, UI panel updates, sounds and effects. The constructor must run first,
 * because it builds the pools and collections that every handler uses; HandleCreateInGame then
 * sets roomProperties and mainActor, which most handlers read. HandleUpdateInfoGame rebuilds
 * actors and fish from a full snapshot, while HandleLeaveRoom, ClearInGame and HandleClearInGame
 * tear state down. isTurnOnDoubleFish gates the lucky-energy effect on kills.
 */
#region Using
using UnityEngine;
#endregion

namespace ObroTor
{
    public class BancaGameLogic
    {
        public RoomProperties roomProperties;
        public ActorCollection actorCollection;
        public BulletCollection bulletCollection;
        public FishCollection fishCollection;
        FishTimer fishTimer;
        public MainActor mainActor;
        /// <summary>
        /// True between HandleCreateDoubleFish and HandleClearDoubleFish; while it is set, kills by
        /// the main actor trigger the lucky-energy effect.
        /// </summary>
        bool isTurnOnDoubleFish = false;

        public BancaGameLogic()
        {
            // Pools come first because bullets, score popups and effects are later taken from
            // them.
            ObjectPoolManager.Inst.CreateObjectPoolInGame();
            actorCollection = new ActorCollection(this);
            bulletCollection = new BulletCollection(this);
            fishCollection = new FishCollection(this);
            ObroTorCountTimeInGame._instance.Setup(this);
            Singleton<LightingManager>.Instance.SetUp(this);
            // Runs last, since the timer is handed the fishCollection built above.
            CreateFishTimer();
        }

        #region Create Fish
        public void HandleCreateFish(string[] paramsAttr)
        {
            // An empty list creates nothing and kills nothing.
            if (paramsAttr.Length == 0)
            {
                return;
            }

            FishProperties[] fishPropertiesArray = new FishProperties[paramsAttr.Length];

            for (int i = 0; i < paramsAttr.Length; i++)
            {
                fishPropertiesArray[i] = new FishProperties(paramsAttr[i]);

                // Each incoming type-101 fish first kills every existing type-101 fish; the sweep
                // runs before the batch is created, so two type-101 entries in one batch are both
                // created.
                if (fishPropertiesArray[i].fishType == 101)
                {
                    // Walks from the end so the indices stay valid if KillFish removes the entry
                    // from the collection.
                    for (int j = fishCollection.Count - 1; j >= 0; j--)
                    {
                        if (fishCollection[j].fishProperties.fishType == 101)
                        {
                            fishCollection.KillFish(fishCollection[j].fishProperties.fishId);
                        }
                    }
                }
            }

            // The whole batch is created in one call, after all the old type-101 fish have been
            // killed.
            fishCollection.CreateFishByFishPropertiesArray(fishPropertiesArray);
        }

        public void HandleCreateJackpot(string paramsAttr)
        {
            int i = 0;
            for (i = fishCollection.Count - 1; i >= 0; i--)
            {
                // Any existing type-1000 fish is killed before the new one from paramsAttr is
                // created.
                if (fishCollection[i].fishProperties.fishType == 1000)
                {
                    fishCollection.KillFish(fishCollection[i].fishProperties.fishId);
                }
            }
            FishProperties newFishProperties = new FishProperties(paramsAttr);
            fishCollection.CreateFish(newFishProperties);
        }

        public void HandleCreateDoubleFish(string paramsAttr, int timeActiveBoxX2)
        {
            int i = 0;
            for (i = fishCollection.Count - 1; i >= 0; i--)
            {
                // Existing type-102 fish are killed before the new one is created, as with the
                // jackpot fish.
                if (fishCollection[i].fishProperties.fishType == 102)
                {
                    fishCollection.KillFish(fishCollection[i].fishProperties.fishId);
                }
            }
            FishProperties newFishProperties = new FishProperties(paramsAttr);
            // Viewers get no X2 box, but the double-fish state is still switched on for them.
            if (!mainActor.ActorProperties.isViewer)
                Singleton<UIManager>.Instance.InGamePanel.ShowBoxX2(timeActiveBoxX2);
            UpdateTurnDoubleFish(true);
            fishCollection.CreateFish(newFishProperties);
            // Energy is reset to 0 and the shining effect turned off each time a new double fish
            // starts.
            Singleton<UIManager>.Instance.InGamePanel.UpdateEnergyX2(0);
            Singleton<UIManager>.Instance.InGamePanel.ActiveShiningEffect(false);
        }
        #endregion

        #region Event Server Send
        /// <summary>
        /// The balance is set only if the actor is found. An unknown fish id ends the handler there,
        /// and effects tied to the actor are skipped when the actor is not found.
        /// </summary>
        public void HandleKillFish(int fishId, int peerId, long currentRik, long rikReward)
        {
            Actor actorWhoKillFish = actorCollection.GetActorByPlayerId(peerId);
            if (actorWhoKillFish != null)
            {
                actorWhoKillFish.SetInGameBalance(currentRik);
            }
            Fish fish = fishCollection.GetFishById(fishId);
            if (fish == null)
            {
                return;
            }
            fish.SetFishDie();
            if (actorWhoKillFish != null)
            {
                Vector3 vectorCoinTransform = actorWhoKillFish.actorUI.gameObject.transform.position;
                fish.ShowCoin(vectorCoinTransform);
            }
            // The score popup and the target check both need the fish's transform; a fish without
            // one gets only the die call and the checks below.
            if (fish.GetTransform() != null)
            {
                var scoreUIObject = ObjectPoolManager.Inst.GetScoreObject(Singleton<InGameManager>.Instance.LightingContainerObject);
                var scoreUI = scoreUIObject.GetComponent<ScoreUI>();
                scoreUI.Show(fish.GetTransform().position, rikReward);
                // If the killed fish was the current touch target, the target is cleared so it no
                // longer points at this fish.
                if (fish.GetTransform().gameObject == TouchManager.instance.GetFishTarget())
                {
                    TouchManager.instance.ClearFishTarget();
                }
            }

            // Types 15 and above get the big-fish boom and big-win sound: type 15 qualifies, type
            // 14 does not.
            if (fish.fishProperties != null && fish.fishProperties.fishType >= 15)
            {
                if (actorWhoKillFish != null)
                {
                    actorWhoKillFish.EffectKillBigFish(rikReward);
                }
                fish.ShowBoomBigFish();
                BSingleton<AudioManager>.Instance.PlayBigWin();
            }

            // The lucky-energy effect starts at the fish's position only for the local player's
            // kill during double-fish mode.
            if (isTurnOnDoubleFish && peerId == mainActor.ActorProperties.peerId && fish.GetTransform() != null)
            {
                Singleton<UIManager>.Instance.InGamePanel.EffectLuckyEnergy(fish.GetTransform().position);
            }
        }

        public void HandleTakeJackpot(int peerId, long currentRik, long rikReward)
        {
            Actor actorWhoKillFish = actorCollection.GetActorByPlayerId(peerId);
            if (actorWhoKillFish != null)
            {
                actorWhoKillFish.SetInGameBalance(currentRik);
                actorWhoKillFish.actorUI.ShowEffectKillJackpot();
            }

            // Without a jackpot fish there is nothing more to show.
            Fish fish = fishCollection.FindJackpotFish();
            if (fish == null)
            {
                return;
            }
            fish.SetFishDie();

            if (actorWhoKillFish != null)
            {
                Vector3 vectorCoinTransform = actorWhoKillFish.actorUI.gameObject.transform.position;
                fish.ShowCoin(vectorCoinTransform);
            }
            fish.ShowBoom();

            var scoreUIObject = ObjectPoolManager.Inst.GetScoreObject(Singleton<InGameManager>.Instance.LightingContainerObject);
            var scoreUI = scoreUIObject.GetComponent<ScoreUI>();

            // The transform is read directly here, so this path expects the fish found above to
            // still have one.
            scoreUI.Show(fish.GetTransform().position, rikReward);
            if (fish.GetTransform().gameObject == TouchManager.instance.GetFishTarget())
            {
                TouchManager.instance.ClearFishTarget();
            }

            if (isTurnOnDoubleFish && peerId == mainActor.ActorProperties.peerId)
            {
                Singleton<UIManager>.Instance.InGamePanel.EffectLuckyEnergy(fish.GetTransform().position);
            }

            // Only the player who took the jackpot sees the jackpot effect and a 4-second
            // background shake.
            if (mainActor.ActorProperties.peerId == peerId)
            {
                ObjectPoolManager.Inst.ShowEffectKillJackpot(Singleton<UIManager>.Instance.gameObject, rikReward);
                Singleton<BackgroundManager>.Instance.VibrateScreen(4f);
            }
        }

        public void HandleRewardElectricFish(int[] listFishIdRequest, int[] listFishId, int[] listDieType, int actionType, int peerId, long currentRik)
        {
            int i = 0;
            // Ids that match no fish are skipped; each fish that is found gets SetFishSockWare.
            for (i = 0; i < listFishId.Length; i++)
            {
                Fish fish = fishCollection.GetFishById(listFishId[i]);
                if (fish == null)
                {
                    continue;
                }

                fish.SetFishSockWare();
            }

            // Only the first type-101 fish found is marked, then the loop breaks; with none
            // present nothing happens here.
            for (i = 0; i < fishCollection.Count; i++)
            {
                if (fishCollection[i].fishProperties.fishType == 101)
                {
                    fishCollection[i].SetFishSockWare();
                    if (fishCollection[i].GetTransform().gameObject == TouchManager.instance.GetFishTarget())
                    {
                        TouchManager.instance.ClearFishTarget();
                    }
                    break;
                }
            }

            BSingleton<AudioManager>.Instance.PlayBigWin();
            BSingleton<AudioManager>.Instance.PlayLightningSound();
            Actor actorWhoKillFish = actorCollection.GetActorByPlayerId(peerId);
            if (actorWhoKillFish != null)
            {
                actorWhoKillFish.SetInGameBalance(currentRik);
            }

            // The fish ids, die types, action type, shooter and balance are passed on to
            // LightingManager for the lightning effect.
            Singleton<LightingManager>.Instance.CreateLighting(listFishId, listDieType, actionType, peerId, currentRik);
        }

        public void HandleClearFish()
        {
            // Removes surplus fish from the collection and drops the touch target, which may have
            // pointed at one of them.
            fishCollection.RemoveListFishRedundancy();
            TouchManager.instance.ClearFishTarget();
        }

        public void HandleClearJackpot()
        {
            fishCollection.ClearJackpot();
        }

        public void HandleClearDoubleFish()
        {
            // Reverses HandleCreateDoubleFish: clears the fish, turns the mode off, and resets
            // energy and shining.
            fishCollection.ClearDoubleFish();
            UpdateTurnDoubleFish(false);
            Singleton<UIManager>.Instance.InGamePanel.UpdateEnergyX2(0);
            Singleton<UIManager>.Instance.InGamePanel.ActiveShiningEffect(false);
        }

        public void ChangeGunInGame(int gunNumber, int peerId)
        {
            // The actor is used without a null check, so peerId must belong to an actor in the
            // room.
            Actor actorChangeGun = actorCollection.GetActorByPlayerId(peerId);
            actorChangeGun.ChangeGun(gunNumber);
            if (peerId == mainActor.ActorProperties.peerId)
            {
                // Only the local player's gun change updates the jackpot ratio shown in the panel.
                Singleton<UIManager>.Instance.InGamePanel.UpdateRatiusJackpot(gunNumber);
            }
        }

        public void HandleResponseChatInGame(int peerId, string messageChat)
        {
            Actor actor = actorCollection.GetActorByPlayerId(peerId);
            if (actor == null)
            {
                return;
            }

            // The last argument tells the panel whether the message is the local player's own.
            if (mainActor.ActorProperties.peerId != peerId)
            {
                Singleton<UIManager>.Instance.InGamePanel.
                                          ShowMessengerChat(actor.ActorProperties.nickName, messageChat, false);
            }
            else
            {
                Singleton<UIManager>.Instance.InGamePanel.
                                          ShowMessengerChat(actor.ActorProperties.nickName, messageChat, true);
            }
        }

        public void HandleResponseTurnTarget(int peerId, bool isTurnTarget)
        {
            Actor actorChangeTurnGun = actorCollection.GetActorByPlayerId(peerId);
            if (actorChangeTurnGun == null)
            {
                return;
            }
            actorChangeTurnGun.ChangeTurnTarget(isTurnTarget);
            // Only for the local player does the change also switch TouchManager's auto target:
            // turning off ends the target UI and clears the current target, turning on starts the
            // item's cooldown effect.
            if (peerId == mainActor.ActorProperties.peerId)
            {
                TouchManager.instance.ChangeAutoTarget(isTurnTarget);
                if (isTurnTarget == false)
                {
                    Singleton<UIManager>.Instance.InGamePanel.ChangeEndTargetTurnInGame();
                    TouchManager.instance.ClearFishTarget();
                }
                else
                {
                    Singleton<UIManager>.Instance.InGamePanel.ShowEffectCooldownItemTarget();
                }
            }
        }

        public void HandleEndTurnTargetClient()
        {
            // Ends targeting on the client alone, for the main actor only, with no actor lookup.
            mainActor.ChangeTurnTarget(false);
            TouchManager.instance.ChangeAutoTarget(false);
            TouchManager.instance.ClearFishTarget();
        }

        public void HandleDoubleFishHeadShoot(int peerIdLastShot, long currentRok)
        {
            // jackPotFish holds the result of FindDoubleFish; the coin animates toward the shooter
            // only when both the fish and the shooter are found.
            Fish jackPotFish = fishCollection.FindDoubleFish();
            Actor actorLastShot = actorCollection.GetActorByPlayerId(peerIdLastShot);
            if (actorLastShot != null)
            {
                actorLastShot.SetInGameBalance(currentRok);
            }
            if (jackPotFish != null && actorLastShot != null)
            {
                jackPotFish.ShowCoin(actorLastShot.actorUI.gameObject.transform.position);
            }
        }

        public void HandleDoubleRewardMoney(int stateFinish, long moneyRewardDoubleFish, long currentMoney)
        {
            // stateFinish 1 means win and 0 means loss; any other value shows no popup but still
            // updates the balance and energy below.
            if (stateFinish == 1)
            {
                Singleton<UIManager>.Instance.PopupPanel.DoubleRewardPopup.ChangeStateWin(moneyRewardDoubleFish);
                // The effect shows twice the reward, so a reward of 500 displays 1000.
                mainActor.EffectKillBigFish(moneyRewardDoubleFish * 2);
            }
            else if (stateFinish == 0)
            {
                Singleton<UIManager>.Instance.PopupPanel.DoubleRewardPopup.ChangeStateLose();
            }

            if (mainActor != null)
            {
                mainActor.SetInGameBalance(currentMoney);
            }
            // Energy and shining are reset after every outcome.
            Singleton<UIManager>.Instance.InGamePanel.UpdateEnergyX2(0);
            Singleton<UIManager>.Instance.InGamePanel.ActiveShiningEffect(false);
        }

        public void HandleNotEnoughtMoney()
        {
            // Auto mode is switched off, and confirming the popup opens the shop in its CHANGE_GEM
            // state.
            TouchManager.instance.ChangeAuto(false);
            Singleton<UIManager>.Instance.PopupPanel
                                .ShowConfirmPopup(MyLocalization.GetText("not_enough_rik_for_game"),
                                        () => ShowBuyGoldPopup(), null, POPUP_LEVEL_PRIORITY.NONE, "PopupNotEnoughGold");
        }

        public void HandleNotFindFish(int fishId)
        {
            Fish fish = fishCollection.GetFishById(fishId);
            // Only a fish still in MOVE status is removed; a fish in any other status is left in
            // place.
            if (fish != null && fish.fishProperties.currentFishStatus == FISH_STATUS.MOVE)
            {
                fishCollection.RemoveFishReduncy(fishId);
            }
        }

        public void HandleUpdateInfoGame(ActorProperties[] actorPropertiesArray, string[] listFishProperties)
        {
            // The local peerId and properties are saved first, because the clears below drop the
            // old actors and the main actor's events.
            long mainActorID = mainActor.ActorProperties.peerId;
            ActorProperties mainActorPropertie = mainActor.ActorProperties;
            actorCollection.RemoveAllPlayer();
            fishCollection.RemoveALlFish();
            bulletCollection.RemoveALlBullet();
            mainActor.ClearEventMainActor();

            Singleton<BackgroundManager>.Instance.StopVibrate();

            // effectCollection may be null, so it is cleared only when it exists.
            if (TweenManager.Instance.effectCollection != null)
            {
                TweenManager.Instance.effectCollection.ClearAllEffect();
            }

            // Pooled objects of the snare and the two boom-effect prefabs are removed so none
            // remain from before the resync.
            ObjectPoolManager.Inst.RemoveAllByType(PrefabManager.SnarePrefab);
            ObjectPoolManager.Inst.RemoveAllByType(PrefabManager.BoomEffect15Prefab);
            ObjectPoolManager.Inst.RemoveAllByType(PrefabManager.BoomEffect17Prefab);
            ObjectPoolManager.Inst.ClearIsChangeTab();

            // A seated player is rebuilt from its entry in the new snapshot; this path expects
            // actorPropertiesArray to hold the saved peerId, because mainActor is read again a few
            // lines below.
            if (!mainActorPropertie.isViewer)
            {
                mainActor = null;
                for (int i = 0; i < actorPropertiesArray.Length; i++)
                {
                    if (actorPropertiesArray[i].peerId == mainActorID)
                    {
                        mainActor = actorCollection.CreateMainActor(actorPropertiesArray[i], false);
                        break;
                    }
                }
                mainActorID = 0;
            }
            else
            {
                // A viewer is rebuilt from the properties saved above, keeping its viewer flag.
                mainActor = actorCollection.CreateMainActor(mainActorPropertie, mainActorPropertie.isViewer);
            }

            TouchManager.instance.ClearFishTarget();
            // Creates every other actor, leaving out the main actor's entry, before the snapshot's
            // fish are created.
            actorCollection.CreateActorsByActorPropertieArrayWithOutActorId(actorPropertiesArray, mainActor.ActorProperties);
            mainActorPropertie = null;
            HandleCreateFish(listFishProperties);
        }

        public void HandleCreateOtherActor(ActorProperties actorProperties)
        {
            Actor actorCreate = null;
            // A failed creation is only logged; the join notice is shown either way.
            if (!actorCollection.CreateActor(actorProperties, out actorCreate))
            {
                Debug.LogError("create actor has got a problem");
            }

            Singleton<UIManager>.Instance.InGamePanel
                                .ShowRoomNotify(actorProperties.nickName + " " + MyLocalization.GetText("has_joined_room"));
        }

        public void HandleOtherPlayerExit(ActorProperties actorProperties)
        {
            actorCollection.RemoveActor(actorProperties);
            Singleton<UIManager>.Instance.InGamePanel
                                .ShowRoomNotify(actorProperties.nickName + " " + MyLocalization.GetText("has_exited_room")); ;
        }

        public void HandleOtherPlayerShooting(string bulletInfo, long myMoney)
        {
            // The bullet is parsed against the main actor's seat, or SITTING_ID_1 when there is no
            // main actor yet.
            BulletProperties otherBulletProperties = new BulletProperties(bulletInfo, GetMainActorSittingId());
            Actor actorShoot = actorCollection.GetActorBySittingId(otherBulletProperties.sittingId);
            // A shot from an unknown seat is dropped before any balance change.
            if (actorShoot == null)
            {
                return;
            }
            actorShoot.SetInGameBalance(myMoney);
            // For a shot from the main actor's own seat, only the balance is updated and no bullet
            // is built here.
            if (mainActor.ActorProperties.sittingId == otherBulletProperties.sittingId)
            {
                return;
            }

            Bullet otherBullet = new Bullet(actorShoot, this, otherBulletProperties);
            bulletCollection.AddBullet(otherBullet);

            Vector2 directionBullet;
            Vector2 bulletDirection = new Vector2(otherBulletProperties.velocityX, otherBulletProperties.velocityY);
            // Only the direction is passed to the gun effect: a velocity of (3, 4) becomes (0.6,
            // 0.8).
            directionBullet = bulletDirection.normalized;
            actorShoot.EffectShootingOtherPlayer(directionBullet);
        }

        public void HandleCreateInGame(ActorProperties[] actorProperties, RoomProperties roomProperties,
                                       ActorProperties myActorProperties, string[] listFishProperties)
        {
            // roomProperties is stored here, not in the constructor, so it stays null until this
            // handler runs.
            this.roomProperties = roomProperties;
            Singleton<UIManager>.Instance.InGamePanel.SetRoomInfo(roomProperties);
            actorCollection.CreateActorsByActorPropertieArrayWithOutActorId(actorProperties, myActorProperties);
            // The local player is a viewer unless its peerId appears in the room's actor list.
            bool isCreateTypeViewer = true;
            for (int i = 0; i < actorProperties.Length; i++)
            {
                if (actorProperties[i].peerId == myActorProperties.peerId)
                {
                    isCreateTypeViewer = false;
                }
            }
            mainActor = actorCollection.CreateMainActor(myActorProperties, isCreateTypeViewer);
            // Both viewer panels are turned off first; at most one is then turned on, and only for
            // a viewer.
            Singleton<UIManager>.Instance.InGamePanel.SetupUIViewerIsBuy(false);
            Singleton<UIManager>.Instance.InGamePanel.SetupUIViewer(false);
            // The comparison is strict: money equal to GemMinToShot gets the plain viewer UI,
            // money above it the buy variant.
            if (myActorProperties.money > Fishing2ApiConfig.Instance.gameData.ClientGameConfig.GemMinToShot)
            {
                Singleton<UIManager>.Instance.InGamePanel.SetupUIViewerIsBuy(isCreateTypeViewer);
            }
            else
            {
                Singleton<UIManager>.Instance.InGamePanel.SetupUIViewer(isCreateTypeViewer);
            }
            HandleCreateFish(listFishProperties);
            TouchManager.instance.ClearFishTarget();
        }

        public void HandleLeaveRoom(long userReward, long userRankingRewardId)
        {
            // Clears actors, fish, bullets and effects first; the fish timer and main actor go
            // afterward, and the balance shown outside the game becomes userReward.
            ClearInGame();
            DestroyFishTimer();
            mainActor.ClearEventMainActor();
            mainActor = null;
            ObroTorMainPlayerInfo.Instance.SetupMoney(userReward);
            TouchManager.instance.ClearFishTarget();
            ObjectPoolManager.Inst.RemoveAllEffect();
            ObjectPoolManager.Inst.ClearAllPool(0);
        }

        #endregion

        #region Other
        public void ClearInGame()
        {
            // Unlike HandleClearInGame, this disposes the lighting manager and leaves mainActor in
            // place.
            Singleton<BackgroundManager>.Instance.StopVibrate();
            Singleton<LightingManager>.Instance.Dispose();
            actorCollection.RemoveAllPlayer();
            TouchManager.instance.ChangeAuto(false);
            fishCollection.RemoveALlFish();
            bulletCollection.RemoveALlBullet();
        }

        public GameObject GetFishContainer()
        {
            return Singleton<InGameManager>.Instance.FishContainObject;
        }

        private void CreateFishTimer()
        {
            // An existing FishTimer on the fish container is reused, so a new BancaGameLogic does
            // not add a second component.
            fishTimer = GetFishContainer().GetComponent<FishTimer>();
            if (fishTimer == null)
            {
                fishTimer = GetFishContainer().AddComponent<FishTimer>();
            }
            fishTimer.SetFishCollection(fishCollection);
        }

        private void DestroyFishTimer()
        {
            // The component stays on the container for CreateFishTimer to reuse; this clears it
            // through ClearFishTimer and drops the reference.
            fishTimer.ClearFishTimer();
            fishTimer = null;
        }

        public int GetMainActorSittingId()
        {
            if (mainActor == null)
            {
                // Falls back to SITTING_ID_1 when no main actor exists, as before
                // HandleCreateInGame or after leaving the room.
                return CONFIG.SITTING_ID_1;
            }

            return mainActor.ActorProperties.sittingId;
        }

        public void FreezeFish()
        {
            for (int i = 0; i < fishCollection.Count; i++)
            {
                // Only moving fish become FREEZE; fish in any other status keep it.
                if (fishCollection[i].fishProperties.currentFishStatus == FISH_STATUS.MOVE)
                {
                    fishCollection[i].fishProperties.SetFishStatus(FISH_STATUS.FREEZE);
                }
            }
        }

        public void HandleClearInGame()
        {
            // Unlike ClearInGame, this also releases the main actor and leaves the lighting
            // manager alone.
            Singleton<BackgroundManager>.Instance.StopVibrate();
            actorCollection.RemoveAllPlayer();
            fishCollection.RemoveALlFish();
            bulletCollection.RemoveALlBullet();
            if (mainActor != null)
            {
                mainActor.ClearEventMainActor();
                mainActor = null;
            }
            TouchManager.instance.ChangeAuto(false);
        }

        public void UpdateTurnDoubleFish(bool isTurnOnDoubleFish)
        {
            this.isTurnOnDoubleFish = isTurnOnDoubleFish;
        }

        public void HandleExchangeRikToGem(long moneyChange)
        {
            if (mainActor != null)
            {
                // moneyChange is taken as the new balance, not added to it.
                mainActor.SetInGameBalance(moneyChange);
            }

            BSingleton<AudioManager>.Instance.PlaySuccessSound();
            Singleton<UIManager>.Instance.PopupPanel.HideLoading();
            Singleton<UIManager>.Instance.PopupPanel
                                .ShowCommandPopup(MyLocalization.GetText("request_success"),
                                                  COMMAND_SERVER.SHOW_MARK,
                                                  POPUP_LEVEL_PRIORITY.NONE);
            // After a successful exchange, a viewer's UI switches to the buy variant.
            HandleUIViewerBuyGold();
        }

        public void HandleUIViewerBuyGold()
        {
            if (mainActor == null)
            {
                return;
            }

            // Seated players keep their UI; only viewers switch from the plain panel to the buy
            // panel.
            if (mainActor.ActorProperties.isViewer)
            {
                Singleton<UIManager>.Instance.InGamePanel.SetupUIViewer(false);
                Singleton<UIManager>.Instance.InGamePanel.SetupUIViewerIsBuy(true);
            }
        }

        void ShowBuyGoldPopup()
        {
            // Opened by the confirm action of the not-enough-money popup.
            Singleton<UIManager>.Instance.PopupPanel
                                .ShowShopPopup(SHOP_STATE.CHANGE_GEM);
        }
        #endregion
    }
}
