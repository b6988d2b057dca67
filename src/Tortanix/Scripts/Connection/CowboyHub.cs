/*
 * Connects the Cowboy slot game to its SignalR hub, sending player actions as named server calls
 * and routing server pushes into CowboyManager's model. Init opens the connection with the
 * connector's auth cookie and binds the push handlers. InitDone then requests the free-ticket
 * balance, and the reply, handled in OnFreeTicket, decides which room the first PlayNow joins.
 * OnReconnected skips that lookup and rejoins with the room and money type already stored on the
 * model, then asks for the jackpot again.
 */
using System;
using Newtonsoft.Json;
using UnityEngine;
using Tortanix.Scripts.Manager.Games.Cowboy;
using Tortanix.Scripts.Models.Games.Cowboy;
using FreeTicketModel = Tortanix.Scripts.Models.Games.Farm.FreeTicketModel;

namespace Tortanix.Scripts.Connection
{
    public class CowboyHub : BHub
    {
        public CowboyHub()
            : base(nameof(CowboyHub))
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
            url = GameManager.GameConfig.DomainConfig.CowboyHubUrl;
            Init(Name, url, GameManager.Instance.Connector.AuthenCookie, this);
            // Binding the push handlers here ties them to the same initialization as the
            // connection; without this step joinGame, resultSpin and the other server events would
            // have no handler.
            RegisterHandlers();
        }

        public override void InitDone()
        {
            base.InitDone();
            // The free-ticket reply goes to OnFreeTicket, which sends the first PlayNow; the
            // loading popup is hidden at once, without waiting for that reply.
            GameManager.Instance.Connector.GetFreeTicketCowboy(OnFreeTicket);
            PopupManager.Instance.HideLoading();
        }

        public override void OnReconnected()
        {
            // IsInit is set again on reconnect, so a later Init call still returns early instead
            // of opening the connection and binding the handlers again.
            IsInit = true;
            // Rejoins with the values kept on the model, so a player who entered on a free ticket
            // returns to that ticket's room.
            PlayNow(CowboyManager.Instance.Model.RoomId, CowboyManager.Instance.Model.MoneyType);
            GetJackpot(CowboyManager.Instance.Model.RoomId, CowboyManager.Instance.Model.MoneyType);
            PopupManager.Instance.HideLoading();
        }

        /// <summary>
        /// The first argument to Call names the server-side hub method, and the second receives its
        /// direct reply; for PlayNow that reply is only logged.
        /// </summary>
        public void PlayNow(int roomId, int moneyType)
        {
            Call("PlayNow", OnPlayNowResult, roomId, moneyType);
        }

        public void Spin(int roomId, int moneyType)
        {
            // If the server replies false, OnSpinResult force-stops the reels.
            Call("Spin", OnSpinResult, roomId, moneyType);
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

        /// <summary>
        /// The auto-play settings go out as a single JSON string serialized with Json.NET, not as a
        /// structured argument.
        /// </summary>
        public void RegisterAuto(AutoServerConfig config)
        {
            Call("RegisterAuto", OnRegisterAutoResult, JsonConvert.SerializeObject(config));
        }

        public void UnregisterAuto()
        {
            Call("UnregisterAuto", OnUnregisterAutoResult);
        }

        public void SpinForTicket()
        {
            Call("SpinForTicket", OnSpinForTicketResult);
        }

        public void SetAutoSpin(bool isSpin, string type)
        {
            Call("SetAutoSpin", OnSetAutoSpinResult, isSpin, type);
        }

        public void GetJackpot(int roomId, int moneyType)
        {
            Utils.Log("GetJackpot");
            Call("GetJackpot", OnGetJackpotResult, roomId, moneyType);
        }

        /// <summary>
        /// Each server event is bound to a typed handler that forwards the payload to the model;
        /// Message is bound untyped because its argument count varies and OnMessage reads the
        /// arguments itself.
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
        /// Only the first entry in Data is examined. With a positive balance the ticket count and
        /// its room are stored on the model and PlayNow is sent with money type 0; for example
        /// Balance 3 in room 2 gives FreeTickets 3, RoomId 2 and PlayNow(2, 0). A zero balance, an
        /// empty list or a null model all fall back to GameManager's SlotRoom with the model's
        /// current MoneyType.
        /// </summary>
        private void OnFreeTicket(FreeTicketModel model)
        {
            if (model != null && model.Data.Count > 0)
            {
                if (model.Data[0].Balance > 0)
                {
                    CowboyManager.Instance.Model.FreeTickets = model.Data[0].Balance;
                    CowboyManager.Instance.Model.RoomId = model.Data[0].RoomId;
                    PlayNow(CowboyManager.Instance.Model.RoomId, 0);
                }
                else
                {
                    PlayNow(GameManager.Instance.SlotRoom, CowboyManager.Instance.Model.MoneyType);
                }
            }
            else
            {
                PlayNow(GameManager.Instance.SlotRoom, CowboyManager.Instance.Model.MoneyType);
            }
        }

        #region General

        private static void OnPlayNowResult(BestHTTP.SignalR.Hubs.Hub hub, BestHTTP.SignalR.Messages.ClientMessage message,
            BestHTTP.SignalR.Messages.ResultMessage result)
        {
            Utils.Log("DefaultHandle" + result.ReturnValue);
        }

        #endregion

        /// <summary>
        /// A refused spin (the server's message says why) gets no result, so its reels stop as
        /// when none comes.
        /// </summary>
        private void OnSpinResult(BestHTTP.SignalR.Hubs.Hub hub, BestHTTP.SignalR.Messages.ClientMessage message,
            BestHTTP.SignalR.Messages.ResultMessage result)
        {
            if (!ConvertReturn<bool>(result.ReturnValue))
            {
                CowboyManager.Instance.View.NormalView.SpinView.ForceStopSpin();
            }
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

        private static void OnSpinForTicketResult(BestHTTP.SignalR.Hubs.Hub hub, BestHTTP.SignalR.Messages.ClientMessage message,
            BestHTTP.SignalR.Messages.ResultMessage result)
        {
            Utils.Log("DefaultHandle" + result.ReturnValue);
        }

        private static void OnSetAutoSpinResult(BestHTTP.SignalR.Hubs.Hub hub, BestHTTP.SignalR.Messages.ClientMessage message,
            BestHTTP.SignalR.Messages.ResultMessage result)
        {

        }

        private static void OnGetJackpotResult(BestHTTP.SignalR.Hubs.Hub hub, BestHTTP.SignalR.Messages.ClientMessage message,
            BestHTTP.SignalR.Messages.ResultMessage result)
        {

        }


        #region Action

        /// <summary>
        /// These handlers only hand the pushed payload to CowboyManager's model, which holds the
        /// game state; they can be static because they reach the model through the singleton.
        /// </summary>
        private static void OnGameJoin(GamePlayer obj)
        {
            CowboyManager.Instance.Model.JoinGame(obj);
        }

        private static void OnResultSpin(GamePlayer obj)
        {
            CowboyManager.Instance.Model.ResultSpin(obj);
        }

        private static void OnStopAutoServer(GamePlayer obj)
        {
            CowboyManager.Instance.Model.StopAutoServer(obj);
        }

        private static void OnResultBonusGame(BonusGameData obj)
        {
            CowboyManager.Instance.Model.ResultBonusGame(obj);
        }

        private static void OnResultBonusGameAll(BonusGameData obj)
        {
            // Bonus-all results go to their own ResultBonusGameAll method on the model.
            CowboyManager.Instance.Model.ResultBonusGameAll(obj);
        }

        private static void OnResultX2Game(X2GameData obj)
        {
            CowboyManager.Instance.Model.ResultX2Game(obj);
        }

        private static void OnUpdatejackpot(JackpotData obj)
        {
            // The whole JackpotData object is passed to the model, whereas FarmHub passes only its
            // Jackpot field.
            CowboyManager.Instance.Model.UpdateJackpot(obj);
        }

        private static void OnUpdateSlotAccountInfo(SlotAccountInfo obj)
        {
            CowboyManager.Instance.Model.UpdateSlotAccountInfo(obj);
        }

        /// <summary>
        /// Argument 0 is converted to a MessageModel of which only Content is passed on, and
        /// argument 1 to an int. A third argument, when present, becomes a MessageInfo; with two
        /// arguments null is passed in its place. Any other argument count is ignored.
        /// </summary>
        private void OnMessage(BestHTTP.SignalR.Hubs.Hub hub, BestHTTP.SignalR.Messages.MethodCallMessage methodCall)
        {
            if (methodCall.Arguments.Length == 2)
            {
                CowboyManager.Instance.Model.Message(
                    ConvertReturn<MessageModel>(methodCall.Arguments[0]).Content,
                    ConvertReturn<int>(methodCall.Arguments[1]), null);
            }
            else if (methodCall.Arguments.Length == 3)
            {
                CowboyManager.Instance.Model.Message(
                    ConvertReturn<MessageModel>(methodCall.Arguments[0]).Content,
                    ConvertReturn<int>(methodCall.Arguments[1]), ConvertReturn<MessageInfo>(methodCall.Arguments[2]));
            }
        }

        #endregion
    }
}
