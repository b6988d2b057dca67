/*
 * Connects the VQZ game to its SignalR hub, sends player actions to the server and passes the
 * server's pushes to VQZManager's model. Init shows a loading popup, starts the connection with
 * the connector's auth cookie and registers the push handlers. InitDone then asks for free
 * tickets, and the answer decides which room PlayNow joins. The state that follows a call arrives
 * later as a push, not through the call's own callback. After a reconnect the hub rejoins the
 * stored room and asks for the jackpot again.
 */
using BestHTTP.SignalR.Hubs;
using BestHTTP.SignalR.Messages;
using Newtonsoft.Json;
using UnityEngine;
using Tortanix.Scripts.Factory;
using Tortanix.Scripts.Manager;
using Tortanix.Scripts.Manager.Games.VQZ;
using Tortanix.Scripts.Models;
using Tortanix.Scripts.Models.Games.VQZ;
using BonusGameData = Tortanix.Scripts.Models.Games.VQZ.BonusGameData;
using GamePlayer = Tortanix.Scripts.Models.Games.VQZ.GamePlayer;

namespace Tortanix.Scripts.Connection
{
    public class VQZHub : BHub
    {
        public VQZHub() : base(HubNames.VQZHub)
        {
        }

        public override void Init()
        {
            // The IsInit guard keeps a second Init from opening another connection and registering
            // every handler a second time.
            if (IsInit) return;
            PopupManager.Instance.ShowLoading(15);
            var url = GameManager.GameConfig.DomainConfig.VQZHubUrl;
            Init(Name, url, GameManager.Instance.Connector.AuthenCookie, this);
            RegisterEvent();
        }

        public override void InitDone()
        {
            base.InitDone();
            GameManager.Instance.Connector.GetFreeTicketVQZ(Init);
            PopupManager.Instance.HideLoading();
        }

        /// <summary>
        /// Only the first ticket entry is read. A balance of 3 in room 5 stores FreeTickets 3 and
        /// RoomId 5, then joins room 5 with money type 0. A zero balance, an empty list or null
        /// data joins the slot room with the model's money type and leaves FreeTickets and RoomId
        /// unchanged.
        /// </summary>
        private void Init(FreeTicketModel data)
        {
            if (data != null && data.Data.Count > 0)
            {
                if(data.Data[0].Balance > 0)
                {
                    VQZManager.Instance.Model.FreeTickets = data.Data[0].Balance;
                    VQZManager.Instance.Model.RoomId = data.Data[0].RoomId;
                    PlayNow(VQZManager.Instance.Model.RoomId, 0);
                }
                else
                {
                    PlayNow(GameManager.Instance.SlotRoom, VQZManager.Instance.Model.MoneyType);
                }
                
            }
            else
            {
                PlayNow(GameManager.Instance.SlotRoom, VQZManager.Instance.Model.MoneyType);
            }
        }
        
        public override void OnReconnected()
        {
            // IsInit is set here as well, so a later Init after a reconnect returns at once.
            IsInit = true;
            // The room and money type stored in the model are reused, so the player goes back to
            // the same table.
            PlayNow(VQZManager.Instance.Model.RoomId, VQZManager.Instance.Model.MoneyType);
            GetJackpot(VQZManager.Instance.Model.RoomId, VQZManager.Instance.Model.MoneyType);
            PopupManager.Instance.HideLoading();
        }

        #region Method

        public void PlayNow(int roomId, int moneyType)
        {
            // The callback only logs the return value; the model is updated by the PlayNowDone
            // push, which goes to JoinGame.
            Call(VQZEvents.PlayNow, (hub, args, arg3) => Utils.Log("[PlayNowDone] " + arg3.ReturnValue, LogColor.YELLOW), roomId, moneyType);
        }

        public void Spin(string betLines)
        {
            // A refused spin (the server's message says why) gets no result, so its reels stop
            // as when none comes.
            Call(VQZEvents.Spin, (hub, args, arg3) =>
            {
                // A true return leaves the result to the SpinDone push, which is handled by
                // ResultSpin.
                if (!ConvertReturn<bool>(arg3.ReturnValue))
                {
                    VQZManager.Instance.View.NormalView.SpinView.ForceStopSpin();
                }
            }, betLines);
        }

        public void PlayBonusGame(int bonusIndex)
        {
            // Like the calls below, this ignores its return value; the event handlers are the only
            // place results reach the model.
            Call(VQZEvents.PlayBonusGame, (hub, args, arg3) => { }, bonusIndex);
        }

        public void ChangeMoney(int moneyType)
        {
            Call(VQZEvents.ChangeMoney, (hub, args, arg3) => { }, moneyType);
        }

        public void PlayX2Game(int listIndex)
        {
            Call(VQZEvents.PlayX2Game, (hub, args, arg3) => { }, listIndex);
        }

        public void StopX2Game()
        {
            Call(VQZEvents.StopX2Game, (hub, args, arg3) => { });
        }

        public void RegisterAuto(AutoServerConfig config)
        {
            // The config is sent as a JSON string made by Newtonsoft, not as an object argument.
            Call(VQZEvents.RegisterAuto, (hub, args, arg3) => { }, JsonConvert.SerializeObject(config));
        }

        public void UnregisterAuto()
        {
            Call(VQZEvents.UnregisterAuto, (hub, args, arg3) => { });
        }

        public void SpinTicket()
        {
            Call(VQZEvents.SpinTicket, (hub, args, arg3) => { });
        }
        
        public void SetAutoSpin(bool isHide, string betLines)
        {
            Call(VQZEvents.SetAutoSpin, (hub, args, arg3) => { }, isHide, betLines);
        }

        public void GetJackpot(int roomId, int moneyType)
        {
            Utils.Log(VQZEvents.GetJackpot, LogColor.YELLOW);
            Call(VQZEvents.GetJackpot, (hub, args, arg3) => { }, roomId, moneyType);
        }
        #endregion
        
        #region Event
        
        /// <summary>
        /// Typed pushes are deserialized into their model classes. Message is registered untyped so
        /// that it can read either two or three arguments.
        /// </summary>
        private void RegisterEvent()
        {
            On<GamePlayer>(VQZEvents.PlayNowDone, Init);
            On<GamePlayer>(VQZEvents.SpinDone, ResultSpin);
            // The bonus-done push goes to StopAutoServer with the player state, not to JoinGame or
            // ResultSpin.
            On<GamePlayer>(VQZEvents.PlayBonusGameDone, PlayBonusDone);
            On<BonusGameData>(VQZEvents.BonusGameResult, Init);
            On<X2GameData>(VQZEvents.X2GameResult, Init);
            On<SlotAccountInfo>(VQZEvents.UserResult, Init);
            On(VQZEvents.Message, Message);
        }

        private static void Init(GamePlayer player)
        {
            VQZManager.Instance.Model.JoinGame(player);
        }

        private void ResultSpin(GamePlayer player)
        {
            VQZManager.Instance.Model.ResultSpin(player);
        }
        
        private void PlayBonusDone(GamePlayer player)
        {
            VQZManager.Instance.Model.StopAutoServer(player);
        }

        private void Init(BonusGameData data)
        {
            VQZManager.Instance.Model.ResultBonusGame(data);
        }

        private void Init(X2GameData data)
        {
            VQZManager.Instance.Model.ResultX2Game(data);
        }

        private void Init(SlotAccountInfo data)
        {
            VQZManager.Instance.Model.UpdateSlotAccountInfo(data);
        }

        private void Message(Hub hub, MethodCallMessage msg)
        {
            // Two arguments give a text and an integer with no MessageInfo, and three arguments
            // add the MessageInfo. Any other count is ignored.
            switch (msg.Arguments.Length)
            {
                case 2:
                    VQZManager.Instance.Model.Message(ConvertReturn<string>(msg.Arguments[0]),
                        ConvertReturn<int>(msg.Arguments[1]), null);
                    break;
                case 3:
                    VQZManager.Instance.Model.Message(ConvertReturn<string>(msg.Arguments[0]),
                        ConvertReturn<int>(msg.Arguments[1]), ConvertReturn<MessageInfo>(msg.Arguments[2]));
                    break;
            }
        }
        
        #endregion
    }
}
