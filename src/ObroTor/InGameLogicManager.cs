/*
 * Routes each in-game server response to a handler chosen by its RESPONSE_CODE, and turns the
 * payload into calls on one shared BancaGameLogic and on UI singletons. InGameHandleResponse reads
 * the code, and the chosen private handler unpacks numbered parameters by casting them to fixed
 * types, sometimes deserializing JSON strings into ActorProperties or RoomProperties.
 * HandleJoinRoom replaces bancaGameLogic with a fresh instance. Most later handlers then call that
 * instance directly, so they expect a room join to have come first. The login and leave handlers
 * send the player back to the lobby screen.
 */
using ExitGames.Client.Photon;
using Newtonsoft.Json;
using UnityEngine;

namespace ObroTor
{
    public class InGameLogicManager
    {
        /// <summary>
        /// Lazily created single instance; the private constructor keeps other code from making
        /// more.
        /// </summary>
        private static InGameLogicManager instance;
        /// <summary>
        /// Game state for the current room. It is null until the first HandleJoinRoom and is
        /// replaced with a new object on every join. HandleLoginFail uses a null-conditional call
        /// and the create handlers return early when it is null; the other handlers call it
        /// directly.
        /// </summary>
        public BancaGameLogic bancaGameLogic;

        private InGameLogicManager()
        {

        }
        public static InGameLogicManager Instance
        {
            get
            {
                // Created on first read, not at load time; later reads return the same object.
                if (instance == null) instance = new InGameLogicManager();
                return instance;

            }
        }
        /// <summary>
        /// Branches are tested in order and at most one handler runs per response; a code that
        /// matches no branch is ignored. Every handler reads its own data from parameter keys
        /// counted up from 1.
        /// </summary>
        public void InGameHandleResponse(OperationResponse _response)
        {
            // The unboxing cast only succeeds when key 200 holds a value of RESPONSE_CODE's
            // underlying type; nothing in this method catches a failure.
            var _responseCode = (RESPONSE_CODE)_response[200];
            if (_responseCode == RESPONSE_CODE.MST_SERVER_LOGIN)
            {
                HandleLoginFail(_response);
            }
            else if (_responseCode == RESPONSE_CODE.MST_SERVER_PING)
            {
                // Ping replies skip the game logic and go straight to SyncTimeControl.
                SyncTimeControl.Instance.HandlePing(_response);
            }
            else if (_responseCode == RESPONSE_CODE.MST_SERVER_JOINROOM)
            {
                HandleJoinRoom(_response);
            }
            else if (_responseCode == RESPONSE_CODE.MST_SERVER_LEAVEROOM)
            {
                HandleLeaveRoom(_response);
            }
            else if (_responseCode == RESPONSE_CODE.MST_SERVER_OTHERPLAYER_JOINBOARD)
            {
                HandleOtherPlayerJoinRoom(_response);
            }
            else if (_responseCode == RESPONSE_CODE.MST_SERVER_OTHERPLAYER_EXIT)
            {
                HandleOtherPlayerExit(_response);
            }

            else if (_responseCode == RESPONSE_CODE.MST_SERVER_SHOOTING_INFO)
            {
                HandleShootingInfo(_response);
            }
            else if (_responseCode == RESPONSE_CODE.MST_SERVER_FISH_HEAD_SHOOT)
            {
                HandleFishHeadShoot(_response);
            }
            else if (_responseCode == RESPONSE_CODE.MST_SERVER_CREATE_FISH)
            {
                HandleCreateFish(_response);
            }

            else if (_responseCode == RESPONSE_CODE.MST_SERVER_TAKE_JACKPOT)
            {
                HandleTakeJackpot(_response);
            }
            else if (_responseCode == RESPONSE_CODE.MST_SERVER_CLEAR_FISH)
            {
                HandleClearFish(_response);
            }
            else if (_responseCode == RESPONSE_CODE.MST_SERVER_CLEAR_JACKPOT)
            {
                HandleClearJackpot(_response);
            }
            else if (_responseCode == RESPONSE_CODE.MST_SERVER_CHANGE_TYPE_GUN)
            {
                HandleChangeGun(_response);
            }
            else if (_responseCode == RESPONSE_CODE.MST_SERVER_CHAT_IN_ROOM)
            {
                HandleResponseChatInGame(_response);
            }
            else if (_responseCode == RESPONSE_CODE.MST_SERVER_CREATE_JACKPOT_FISH)
            {
                HandleCreateJackpotFish(_response);
            }
            else if (_responseCode == RESPONSE_CODE.MST_SERVER_ELECTRIC_FISH_HEAD_SHOOT)
            {
                HandleElectricFishHeadShoot(_response);
            }
            else if (_responseCode == RESPONSE_CODE.MST_SERVER_GIFT_ITEM)
            {
                HandleResponseItemInGame(_response);
            }
            else if (_responseCode == RESPONSE_CODE.MST_SERVER_CHOOSE_TARGET_ITEM)
            {
                HandleResponseTurnOnItemInGame(_response);
            }
            else if (_responseCode == RESPONSE_CODE.MST_SERVER_END_TURN_TARGET_ITEM)
            {
                HandleResponseTurnOffItemInGame(_response);
            }
            else if (_responseCode == RESPONSE_CODE.MST_SERVER_CREATE_DOUBLE_FISH)
            {
                HandleCreateDoubleFish(_response);
            }

            else if (_responseCode == RESPONSE_CODE.MST_SERVER_CLEAR_DOUBLE_FISH)
            {
                HandleClearDoubleFish(_response);
            }
            else if (_responseCode == RESPONSE_CODE.MST_SERVER_UPDATE_INFO)
            {
                HandleUpdateInfoGame(_response);
            }
            else if (_responseCode == RESPONSE_CODE.MST_SERVER_DOUBLE_FISH_HEAD_SHOOT)
            {
                HandleDoubleFishHeadShoot(_response);
            }
            else if (_responseCode == RESPONSE_CODE.MST_SERVER_RESPONSE_DOUBLE_MONEY)
            {
                HandleResponseDoubleMoney(_response);
            }
            else if (_responseCode == RESPONSE_CODE.MST_SERVER_RESPONSE_REWARD_DOUBLE_MONEY)
            {
                HandleRewardDoubleMoney(_response);
            }
            else if (_responseCode == RESPONSE_CODE.MST_SERVER_NOTIFICATION_MESSAGE)
            {
                HandleResponseNotifyMessage(_response);
            }
            else if (_responseCode == RESPONSE_CODE.MST_SERVER_RESPONSE_EXCHANGE_RIK_TO_GEM)
            {
                HandleResponseExchangeRikToGem(_response);
            }
            else if (_responseCode == RESPONSE_CODE.MST_SERVER_NOT_ENOUGHT_MONEY_TO_SHOOTING)
            {
                HandleResponseNotEnoughtMoney(_response);
            }
            else if (_responseCode == RESPONSE_CODE.MST_SERVER_CAN_GAMBLING_DOUBLE_MONEY)
            {
                HandleResponseCanGamblingDoubleMoney(_response);
            }
            else if (_responseCode == RESPONSE_CODE.MST_SERVER_NOT_FIND_FISH)
            {
                HandleResponseNotFindFish(_response);
            }
        }
        /// <summary>
        /// Tears down the current room, if one was joined, and goes back to the lobby.
        /// </summary>
        private void HandleLoginFail(OperationResponse _response)
        {
            bancaGameLogic?.HandleClearInGame();
            ScreenManager.Instance.ShowScreen(SCREEN_CODE.LOBBY);
        }
        /// <summary>
        /// Builds a new room from the join payload: key 1 holds other actors as JSON strings, key 2
        /// fish data strings, key 3 room properties JSON, key 5 the local actor JSON, key 6 the
        /// target item count and key 7 the jackpot value. The screen switches to INGAME and a ping
        /// goes out before any of this is parsed, so a bad payload still leaves the in-game screen
        /// under the reconnect popup.
        /// </summary>
        private void HandleJoinRoom(OperationResponse _response)
        {
            try
            {
                UIManager.Instance.PopupPanel.HideLoading();
                UIManager.Instance.PopupPanel.HideAllPopup();
                ScreenManager.Instance.ShowScreen(SCREEN_CODE.INGAME);
                SyncTimeControl.Instance.SendPing();

                string[] _ListOtherActors = (string[])_response[1];

                string[] _ListFishes = (string[])_response[2];
                string _roomDataProperties = (string)_response[3];
                // Key 4 is unboxed and thrown away, but the cast still runs, so a value of another
                // type fails the whole join through the catch below.
                _ = (long)_response[4];
                string _mainActorProperty = (string)_response[5];
                int _numberItem = (int)_response[6];
                long _valueHu = (long)_response[7];

                // Create InGame
                if (bancaGameLogic != null)
                {
                    // Clearing runs on the old object before it is replaced; after the replacement
                    // that object is no longer reachable from here.
                    bancaGameLogic.HandleClearInGame();
                    bancaGameLogic = null;
                }

                bancaGameLogic = new BancaGameLogic();
                // The fresh object is also cleared before HandleCreateInGame fills it.
                bancaGameLogic.HandleClearInGame();

                // One ActorProperties per string in key 1, in the same order; an empty array
                // yields no other actors. A malformed string makes JsonConvert throw, which lands
                // in the catch.
                ActorProperties[] _mainActorProperty1 = new ActorProperties[_ListOtherActors.Length];
                for (int i = 0; i < _ListOtherActors.Length; i++)
                {
                    _mainActorProperty1[i] = JsonConvert.DeserializeObject<ActorProperties>(_ListOtherActors[i]);
                }

                ActorProperties _mainActorMainActorProperties1 = JsonConvert.DeserializeObject<ActorProperties>(_mainActorProperty);
                RoomProperties _roomProperties = JsonConvert.DeserializeObject<RoomProperties>(_roomDataProperties);
                UIManager.Instance.InGamePanel.SetupButtonInGame();
                UIManager.Instance.InGamePanel.SetupShowVersion();

                // Room creation runs only after the in-game buttons and version text are set up;
                // the jackpot and item counts are applied after it.
                bancaGameLogic.HandleCreateInGame(_mainActorProperty1, _roomProperties,
                    _mainActorMainActorProperties1, _ListFishes);

                UIManager.Instance.InGamePanel.UpdateValueJackpot(_valueHu);
                UIManager.Instance.InGamePanel.UpdateNumberItemTargetInGame(_numberItem);
                // OnAction on the timer is reached only when every earlier step succeeded.
                ObroTorCountTimeInGame._instance.OnAction();
            }
            catch
            {
                // Any exception above, including a failed cast or JSON parse, ends in a popup with
                // the localized reconnect text and the DISCONNECT_FROM_CLIENT command.
                UIManager.Instance.PopupPanel.ShowCommandPopup(MyLocalization.GetText(Static.dataFromServerReconnect), COMMAND_SERVER.DISCONNECT_FROM_CLIENT, POPUP_LEVEL_PRIORITY.NONE);
            }
        }
        private void HandleCreateJackpotFish(OperationResponse _response)
        {
            // The payload is cast before the null check, so a bad type still throws even with no
            // room; with no room the jackpot fish is dropped.
            string _jackpotFishData = (string)_response[1];
            if (bancaGameLogic == null) return;
            bancaGameLogic.HandleCreateJackpot(_jackpotFishData);
        }
        /// <summary>
        /// The local actor id from key 1 and the balance from key 2 go to the game logic before the
        /// screen switches to the lobby.
        /// </summary>
        private void HandleLeaveRoom(OperationResponse _response)
        {
            long _mainActorID = (long)_response[1];
            long _inGameBalance = (long)_response[2];
            bancaGameLogic.HandleLeaveRoom(_mainActorID, _inGameBalance);
            ScreenManager.Instance.ShowScreen(SCREEN_CODE.LOBBY);
        }
        /// <summary>
        /// The leaving actor is parsed from the JSON in key 1, the same shape the join handler
        /// below reads.
        /// </summary>
        private void HandleOtherPlayerExit(OperationResponse _response)
        {
            string _otherActorData = (string)_response[1];
            ActorProperties _otherActor = JsonConvert.DeserializeObject<ActorProperties>(_otherActorData);
            bancaGameLogic.HandleOtherPlayerExit(_otherActor);
        }

        private void HandleOtherPlayerJoinRoom(OperationResponse _response)
        {
            string _otherActorData = (string)_response[1];
            ActorProperties _otherActor = JsonConvert.DeserializeObject<ActorProperties>(_otherActorData);
            bancaGameLogic.HandleCreateOtherActor(_otherActor);
        }
        private void HandleCreateFish(OperationResponse _response)
        {
            string[] _fishesData = (string[])_response[1];
            // As in HandleCreateJackpotFish, spawn messages that arrive with no room are dropped
            // instead of reaching a null bancaGameLogic.
            if (bancaGameLogic == null) return;
            bancaGameLogic.HandleCreateFish(_fishesData);
        }
        private void HandleCreateDoubleFish(OperationResponse _response)
        {
            string _fishesData = (string)_response[1];
            // The flow value in key 2 goes to the logic together with the single double-fish JSON
            // string from key 1.
            int _currentFlow = (int)_response[2];
            if (bancaGameLogic == null) return;
            bancaGameLogic.HandleCreateDoubleFish(_fishesData, _currentFlow);
        }

        private void HandleShootingInfo(OperationResponse _response)
        {
            // Another player's shot: bullet data from key 1 and that player's balance from key 2.
            string _bulletData = (string)_response[1];
            long _inGameBalance = (long)_response[2];
            bancaGameLogic.HandleOtherPlayerShooting(_bulletData, _inGameBalance);
        }

        private void HandleDoubleFishHeadShoot(OperationResponse _response)
        {
            // Key 1 is unboxed and discarded. Only the reward in key 2 and the peer id in key 3
            // reach the logic, passed in reverse key order.
            _ = (int)_response[1];
            long _rewardMoney = (long)_response[2];
            int _sharePeerID = (int)_response[3];
            bancaGameLogic.HandleDoubleFishHeadShoot(_sharePeerID, _rewardMoney);
        }
        /// <summary>
        /// Only the shooter gets the energy update. If peer 5 kills a fish while the local actor's
        /// peerId is 3, the fish is still killed and the jackpot display changes, but the local x2
        /// energy does not.
        /// </summary>
        private void HandleFishHeadShoot(OperationResponse _response)
        {
            string _fishCollisionData = (string)_response[1];
            int _actorPeerIDShootFish = (int)_response[2];
            long _rewardMoney = (long)_response[3];
            int _fishItemPickUpWhenDie = (int)_response[4];
            _ = (long)_response[5];
            float _energyX2 = (float)_response[6];
            long _valueHu = (long)_response[7];

            // FishCollissionData parses the collision string and only its fishId is passed on,
            // with the shooter, reward and dropped item from keys 2 to 4.
            FishCollissionData _fishData = new FishCollissionData(_fishCollisionData);
            bancaGameLogic.HandleKillFish(_fishData.fishId, _actorPeerIDShootFish, _rewardMoney, _fishItemPickUpWhenDie);

            if (bancaGameLogic.mainActor.ActorProperties.peerId == _actorPeerIDShootFish)
            {
                UIManager.Instance.InGamePanel.UpdateEnergyX2(_energyX2);
            }

            UIManager.Instance.InGamePanel.UpdateValueJackpot(_valueHu);
        }
        private void HandleTakeJackpot(OperationResponse _response)
        {
            int _actorPeerID = (int)_response[1];
            long _jackpotMoney = (long)_response[2];
            long _inGameBalance = (long)_response[3];
            _ = (long)_response[4];
            long _valueHu = (long)_response[5];
            // The jackpot display is refreshed from key 5 before the award is handled; key 4 is
            // read and discarded.
            UIManager.Instance.InGamePanel.UpdateValueJackpot(_valueHu);
            bancaGameLogic.HandleTakeJackpot(_actorPeerID, _jackpotMoney, _inGameBalance);
        }

        private void HandleElectricFishHeadShoot(OperationResponse _response)
        {
            // Keys 1 to 3 are parallel arrays read index by index. They go to the logic with the
            // owner fish id, shooter peer and total reward from keys 4 to 6.
            int[] _fishCollissionIDs = (int[])_response[1];
            int[] _rewards = (int[])_response[2];
            int[] _itemPickUpTypes = (int[])_response[3];
            int _ownerShootFishID = (int)_response[4];
            int _peerShoot = (int)_response[5];
            long _rewardMoney = (long)_response[6];
            float _energyX2 = (float)_response[7];

            string[] _fishInfoDatas = (string[])_response[8];
            string _fishInfoData = (string)_response[9];

            // The raw string from key 9 is written unchanged to the textTestData label.
            UIManager.Instance.InGamePanel.textTestData.text = _fishInfoData;

            bancaGameLogic.HandleRewardElectricFish(_fishCollissionIDs, _rewards, _itemPickUpTypes, _ownerShootFishID, _peerShoot, _rewardMoney);

            // New fish from key 8 are created only after the rewards have been handled.
            bancaGameLogic.HandleCreateFish(_fishInfoDatas);

            // As in HandleFishHeadShoot, the energy display moves only when the local actor fired.
            if (bancaGameLogic.mainActor.ActorProperties.peerId == _peerShoot)
            {
                UIManager.Instance.InGamePanel.UpdateEnergyX2(_energyX2);
            }
        }

        private void HandleClearFish(OperationResponse _response)
        {
            bancaGameLogic.HandleClearFish();
        }
        private void HandleClearJackpot(OperationResponse _response)
        {
            bancaGameLogic.HandleClearJackpot();
        }
        private void HandleClearDoubleFish(OperationResponse _response)
        {
            // Besides clearing the double fish in the logic, the x2 box and the double reward
            // popup are hidden.
            bancaGameLogic.HandleClearDoubleFish();
            UIManager.Instance.InGamePanel.HideBoxX2();
            UIManager.Instance.PopupPanel.HideDoubleRewardPopup();
        }
        private void HandleChangeGun(OperationResponse _response)
        {
            // Gun level from key 1 is applied to the peer in key 2. Key 3 is discarded, and key 4
            // refreshes the jackpot after the gun change.
            int _level = (int)_response[1];
            int _peerID = (int)_response[2];
            _ = (long)_response[3];
            long _valueHu = (long)_response[4];


            bancaGameLogic.ChangeGunInGame(_level, _peerID);
            UIManager.Instance.InGamePanel.UpdateValueJackpot(_valueHu);
        }
        private void HandleResponseChatInGame(OperationResponse _response)
        {
            int _actorPeerID = (int)(_response[1]);
            string _chatText = (string)(_response[2]);
            bancaGameLogic.HandleResponseChatInGame(_actorPeerID, _chatText);
        }
        private void HandleResponseItemInGame(OperationResponse _response)
        {
            // Only UI is touched: the count in key 2 and the item type in key 1 go to
            // ChangeNumberItemText.
            ITEM_TYPE _itemType = (ITEM_TYPE)(_response[1]);
            int _number = (int)(_response[2]);
            UIManager.Instance.InGamePanel.ChangeNumberItemText(_itemType, _number);
        }
        private void HandleResponseTurnOnItemInGame(OperationResponse _response)
        {
            int _actorPeerID = (int)(_response[1]);
            // This shares HandleResponseTurnTarget with the turn-off handler below; the two differ
            // only in the true or false flag.
            bancaGameLogic.HandleResponseTurnTarget(_actorPeerID, true);
        }
        private void HandleResponseTurnOffItemInGame(OperationResponse _response)
        {
            int _actorPeerID = (int)(_response[1]);
            bancaGameLogic.HandleResponseTurnTarget(_actorPeerID, false);
        }
        private void HandleResponseNotifyMessage(OperationResponse _response)
        {
            // Notifications go straight to the in-game panel; the peer id comes first in the
            // payload but second in the call.
            int _actorPeerID = (int)(_response[1]);
            string _message = (string)(_response[2]);
            NOTIFICATION_TYPE _type = (NOTIFICATION_TYPE)(_response[3]);
            UIManager.Instance.InGamePanel.ShowMessengerServerNotify(_message, _actorPeerID, _type);
        }
        private void HandleResponseDoubleMoney(OperationResponse _response)
        {
            long[] _sharedMoneyAmounts = (long[])(_response[1]);
            bool[] _otherActorsResponse = (bool[])(_response[2]);
            long _inGameBalance = (long)_response[3];
            // The popup gets the per-actor shared amounts and replies before the local balance
            // from key 3 is applied.
            UIManager.Instance.InGamePanel.ShowDoubleBetPopup(_sharedMoneyAmounts, _otherActorsResponse);
            bancaGameLogic.mainActor.SetInGameBalance(_inGameBalance);

        }
        private void HandleRewardDoubleMoney(OperationResponse _response)
        {
            // Key 1 is the peer id of the actor shot, key 2 the shared result and key 3 the
            // balance; all are passed through unchanged.
            int _actorShotedPeerId = (int)(_response[1]);
            long _sharedResult = (long)(_response[2]);
            long _currentBalance = (long)(_response[3]);
            bancaGameLogic.HandleDoubleRewardMoney(_actorShotedPeerId, _sharedResult, _currentBalance);
        }
        private void HandleResponseNotEnoughtMoney(OperationResponse _response)
        {
            bancaGameLogic.HandleNotEnoughtMoney();
        }
        private void HandleResponseNotFindFish(OperationResponse _response)
        {
            // The id in key 1 is passed as-is to HandleNotFindFish.
            int fieldID = (int)(_response[1]);

            bancaGameLogic.HandleNotFindFish(fieldID);
        }
        private void HandleResponseExchangeRikToGem(OperationResponse _response)
        {
            // Only the gem amount in key 2 is used; key 1 is unboxed and discarded.
            _ = (long)(_response[1]);
            long _gemMoney = (long)(_response[2]);
            bancaGameLogic.HandleExchangeRikToGem(_gemMoney);
        }

        private void HandleResponseCanGamblingDoubleMoney(OperationResponse _response)
        {
            // The payload is not read; this response only turns the shining effect on.
            UIManager.Instance.InGamePanel.ActiveShiningEffect(true);
        }
        /// <summary>
        /// Refreshes an existing room. It sends a ping first, rebuilds actor properties from key 1
        /// as the join does, and passes them with the fish strings in key 2 to the logic. Key 3 is
        /// read only when the local actor is not a viewer, so a viewer's payload need not carry it:
        /// a viewer gets actors and fish, while a player also gets the item count.
        /// </summary>
        private void HandleUpdateInfoGame(OperationResponse _response)
        {
            SyncTimeControl.Instance.SendPing();

            string[] _listOtherActorDatas = (string[])_response[1];
            // Same JSON shape and order as in HandleJoinRoom; an empty key 1 array gives an empty
            // actor list.
            ActorProperties[] _listActor = new ActorProperties[_listOtherActorDatas.Length];
            for (int i = 0; i < _listOtherActorDatas.Length; i++)
            {
                _listActor[i] = JsonConvert.DeserializeObject<ActorProperties>(_listOtherActorDatas[i]);
            }
            string[] _listFishData = (string[])_response[2];

            bancaGameLogic.HandleUpdateInfoGame(_listActor, _listFishData);

            if (!bancaGameLogic.mainActor.ActorProperties.isViewer)
            {
                int _numberItem = (int)_response[3];
                UIManager.Instance.InGamePanel.UpdateNumberItemTargetInGame(_numberItem);
            }
        }


    }
}
