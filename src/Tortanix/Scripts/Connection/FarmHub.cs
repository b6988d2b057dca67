/*
 * Connects the Farm slot game to its SignalR hub, sending player actions as named server calls and
 * routing server pushes into FarmManager's model. Init opens the connection with the connector's
 * auth cookie and binds the push handlers. InitDone then requests the free-ticket balance, and
 * OnFreeTicket uses the reply to decide which room the first PlayNow joins. OnReconnected rejoins
 * the room and money type kept on the model and asks for the jackpot again. The flow matches
 * CowboyHub's, except that bonus-all results and jackpot updates reach the model in different
 * shapes.
 */
using System;
using Newtonsoft.Json;
using UnityEngine;
using Tortanix.Scripts.Manager.Games.Farm;
using Tortanix.Scripts.Models.Games.Farm;

namespace Tortanix.Scripts.Connection
{
    public class FarmHub : BHub
    {

        public FarmHub() : base(nameof(FarmHub))
        {        
        }

        public override void Init()
        {
            // Returns early once IsInit is set, so a repeated call neither shows another loading
            // popup nor binds the handlers a second time.
            if (IsInit) return;
            PopupManager.Instance.ShowLoading(15);
            string url = null;
            // The hub address comes from the domain config, and the main connector's auth cookie
            // is passed along with it to the base Init.
            url = GameManager.GameConfig.DomainConfig.FarmHubUrl;
            Init(Name, url, GameManager.Instance.Connector.AuthenCookie, this);
            // Without this step the joinGame, resultSpin and other server events would have no
            // handler on this connection.
            RegisterHandlers();
        }

        public override void InitDone()
        {
            base.InitDone();
            // The reply goes to OnFreeTicket, which sends the first PlayNow; the loading popup is
            // hidden at once, without waiting for that reply.
            GameManager.Instance.Connector.GetFreeTicketFarm(OnFreeTicket);
            PopupManager.Instance.HideLoading();
        }

        public override void OnReconnected()
        {
            // IsInit is set again on reconnect, so a later Init call still returns early instead
            // of opening the connection and binding the handlers again.
            IsInit = true;
            // Rejoins with the room and money type stored on the model; no free-ticket lookup is
            // made on this path.
            PlayNow(FarmManager.Instance.Model.RoomId, FarmManager.Instance.Model.MoneyType);
            GetJackpot(FarmManager.Instance.Model.RoomId, FarmManager.Instance.Model.MoneyType);
            PopupManager.Instance.HideLoading();
        }

        public void PlayNow(int roomId, int moneyType)
        {
            // The first argument names the server-side hub method and the second receives its
            // direct reply, which for PlayNow is only logged.
            Call("PlayNow", OnPlayNowResult, roomId, moneyType);
        }

        public void Spin(int roomId, int moneyType)
        {
            Call("Spin", OnSpinResult, roomId, moneyType);
        }

        public void SpinTicket()
        {
            // The public name differs from the server method: SpinTicket invokes the hub's
            // SpinForTicket.
            Call("SpinForTicket", OnSpinTicketResult);
        }

        public void PlayBonusGame(int selected)
        {
            Call("PlayBonusGame", OnPlayBonusGameResult, selected);
        }

        public void PlayBonusGameAll()
        {
            Call("PlayBonusGameAll", OnPlayBonusGameAllResult);
        }

        public void ChangeMoney(bool type)
        {
            Call("ChangeMoney", OnChangeMoneyResult, type);
        }

        public void PlayX2Game(int selected)
        {
            Call("PlayX2Game", OnPlayX2GameResult, selected);
        }

        public void StopX2Game()
        {
            Call("StopX2Game", OnStopX2GameResult);
        }

        public void RegisterAuto(AutoServerConfig config)
        {
            // The auto-play settings go out as a single JSON string serialized with Json.NET.
            Call("RegisterAuto", OnRegisterAutoResult, JsonConvert.SerializeObject(config));
        }

        public void UnregisterAuto()
        {
            Call("UnregisterAuto", OnUnregisterAutoResult);
        }

        public void GetJackpot(int roomId, int moneyType)
        {
            Utils.Log("GetJackpot");
            Call("GetJackpot", OnGetJackpotResult, roomId, moneyType);
        }

        /// <summary>
        /// Each server event is bound to a typed handler that forwards the payload to the model;
        /// Message is bound untyped because OnMessage reads a varying number of arguments itself.
        /// </summary>
        void RegisterHandlers()
        {
            #region Define

            On<GamePlayer>("joinGame", OnGameJoin);
            On<GamePlayer>("resultSpin", OnResultSpin);
            On<GamePlayer>("stopAutoServer", OnStopAutoServer);
            On<BonusGameData>("resultBonusGame", OnResultBonusGame);
            On<BonusGameData>("resultBonusGameAll", OnResultBonusGameAll);
            On<X2GameData>("resultX2Game", OnResultX2Game);
            On<JackpotData>("updateJackpot", OnUpdatejackpot);
            On<SlotAccountInfo>("updateSlotAccountInfo", OnUpdateSlotAccountInfo);
            On("Message", OnMessage);

            #endregion
        }

        /// <summary>
        /// Only the first entry in Data is examined. A positive balance stores the ticket count and
        /// its room on the model and sends PlayNow with money type 0; for example Balance 5 in room
        /// 1 gives FreeTickets 5, RoomId 1 and PlayNow(1, 0). A zero balance, an empty list or a
        /// null model fall back to GameManager's SlotRoom with the model's current MoneyType.
        /// </summary>
        private void OnFreeTicket(FreeTicketModel model)
        {
            if (model != null && model.Data.Count > 0)
            {
                if (model.Data[0].Balance > 0)
                {
                    FarmManager.Instance.Model.FreeTickets = model.Data[0].Balance;
                    FarmManager.Instance.Model.RoomId = model.Data[0].RoomId;
                    PlayNow(FarmManager.Instance.Model.RoomId, 0);
                }
                else
                {
                    PlayNow(GameManager.Instance.SlotRoom, FarmManager.Instance.Model.MoneyType);
                }
            }
            else
            {
                PlayNow(GameManager.Instance.SlotRoom, FarmManager.Instance.Model.MoneyType);
            }
        }

        #region General

        private static void OnPlayNowResult(BestHTTP.SignalR.Hubs.Hub hub, BestHTTP.SignalR.Messages.ClientMessage message,
            BestHTTP.SignalR.Messages.ResultMessage result)
        {
            Utils.Log("DefaultHandle" + result.ReturnValue);
        }

        /// <summary>
        /// A refused spin (the server's message says why) gets no result, so its reels stop as
        /// when none comes.
        /// </summary>
        private void OnSpinResult(BestHTTP.SignalR.Hubs.Hub hub, BestHTTP.SignalR.Messages.ClientMessage message,
            BestHTTP.SignalR.Messages.ResultMessage result)
        {
            if (!ConvertReturn<bool>(result.ReturnValue))
            {
                FarmManager.Instance.View.NormalView.SpinView.ForceStopSpin();
            }
        }

        #endregion

        private static void OnSpinTicketResult(BestHTTP.SignalR.Hubs.Hub hub, BestHTTP.SignalR.Messages.ClientMessage message,
            BestHTTP.SignalR.Messages.ResultMessage result)
        {
            
        }

        private static void OnPlayBonusGameResult(BestHTTP.SignalR.Hubs.Hub hub, BestHTTP.SignalR.Messages.ClientMessage message,
            BestHTTP.SignalR.Messages.ResultMessage result)
        {
            
        }

        private static void OnPlayBonusGameAllResult(BestHTTP.SignalR.Hubs.Hub hub, BestHTTP.SignalR.Messages.ClientMessage message,
            BestHTTP.SignalR.Messages.ResultMessage result)
        {
            
        }

        private static void OnChangeMoneyResult(BestHTTP.SignalR.Hubs.Hub hub, BestHTTP.SignalR.Messages.ClientMessage message,
            BestHTTP.SignalR.Messages.ResultMessage result)
        {
            
        }

        private static void OnPlayX2GameResult(BestHTTP.SignalR.Hubs.Hub hub, BestHTTP.SignalR.Messages.ClientMessage message,
            BestHTTP.SignalR.Messages.ResultMessage result)
        {
            
        }

        private static void OnStopX2GameResult(BestHTTP.SignalR.Hubs.Hub hub, BestHTTP.SignalR.Messages.ClientMessage message,
            BestHTTP.SignalR.Messages.ResultMessage result)
        {
            
        }

        private static void OnRegisterAutoResult(BestHTTP.SignalR.Hubs.Hub hub, BestHTTP.SignalR.Messages.ClientMessage message,
            BestHTTP.SignalR.Messages.ResultMessage result)
        {
            
        }

        private static void OnUnregisterAutoResult(BestHTTP.SignalR.Hubs.Hub hub, BestHTTP.SignalR.Messages.ClientMessage message,
            BestHTTP.SignalR.Messages.ResultMessage result)
        {
            
        }

        private static void OnGetJackpotResult(BestHTTP.SignalR.Hubs.Hub hub, BestHTTP.SignalR.Messages.ClientMessage message,
            BestHTTP.SignalR.Messages.ResultMessage result)
        {
            
        }


        #region Action

        /// <summary>
        /// These handlers only hand the pushed payload to FarmManager's model; they can be static
        /// because they reach the model through the singleton.
        /// </summary>
        private static void OnGameJoin(GamePlayer obj)
        {
            FarmManager.Instance.Model.JoinGame(obj);
        }

        private static void OnResultSpin(GamePlayer obj)
        {
            FarmManager.Instance.Model.ResultSpin(obj);
        }

        private static void OnStopAutoServer(GamePlayer obj)
        {
            FarmManager.Instance.Model.StopAutoServer(obj);
        }

        private static void OnResultBonusGame(BonusGameData obj)
        {
            FarmManager.Instance.Model.ResultBonusGame(obj);
        }

        private static void OnResultBonusGameAll(BonusGameData obj)
        {
            // Bonus-all results reuse ResultBonusGame with true as a second argument, where
            // CowboyHub calls a separate model method.
            FarmManager.Instance.Model.ResultBonusGame(obj, true);
        }

        private static void OnResultX2Game(X2GameData obj)
        {
            FarmManager.Instance.Model.ResultX2Game(obj);
        }

        private static void OnUpdatejackpot(JackpotData obj)
        {
            // Only the Jackpot field of the pushed data reaches the model, not the whole
            // JackpotData.
            FarmManager.Instance.Model.UpdateJackpot(obj.Jackpot);
        }

        private static void OnUpdateSlotAccountInfo(SlotAccountInfo obj)
        {
            FarmManager.Instance.Model.UpdateSlotAccountInfo(obj);
        }

        /// <summary>
        /// Argument 0 is converted to a MessageModel of which only Content is passed on, and
        /// argument 1 to an int. A third argument, when present, becomes a MessageInfo; with two
        /// arguments null is passed instead. Any other argument count is ignored.
        /// </summary>
        private void OnMessage(BestHTTP.SignalR.Hubs.Hub hub, BestHTTP.SignalR.Messages.MethodCallMessage methodCall)
        {
            if (methodCall.Arguments.Length == 2)
            {
                FarmManager.Instance.Model.Message(
                    ConvertReturn<MessageModel>(methodCall.Arguments[0]).Content,
                    ConvertReturn<int>(methodCall.Arguments[1]), null);
            }
            else if (methodCall.Arguments.Length == 3)
            {
                FarmManager.Instance.Model.Message(
                    ConvertReturn<MessageModel>(methodCall.Arguments[0]).Content,
                    ConvertReturn<int>(methodCall.Arguments[1]), ConvertReturn<MessageInfo>(methodCall.Arguments[2]));
            }
        }

        #endregion
    }
}
