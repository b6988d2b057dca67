/*
 * Bridges one SignalR hub connection to two minigame screens: the three-card game through
 * ThreeCardGameManager and TaiXiu through TaiXiuManager. Outgoing calls go through Call with a
 * reply callback. Incoming pushes are registered by name in ClientListener and sent to static
 * handlers, which pass the payload to a game's Container only while that manager exists and its
 * container is active in the hierarchy; otherwise the push is dropped. Connection lifecycle
 * overrides (Init, InitDone, reconnect, close) and the pause handler share one pattern: show or
 * hide the loading popup, clear the active game's state, then re-enter the room or re-request the
 * room list and current session.
 */
using BestHTTP.SignalR.Hubs;
using BestHTTP.SignalR.Messages;
using System.Collections.Generic;
using UnityEngine;
using Tortanix.Scripts.Enums;
using Tortanix.Scripts.ExtensionMethods;
using Tortanix.Scripts.Manager.Games.TaiXiu;
using Tortanix.Scripts.Managers.Games.ThreeCard;
using Tortanix.Scripts.Models;
using Tortanix.Scripts.Models.Games.TaiXiu;
using Tortanix.Scripts.Models.Games.ThreeCard;
using ClientMessage = Tortanix.Scripts.Models.Games.ThreeCard.ClientMessage;

namespace Tortanix.Scripts.Connection
{
    public class MinigameHub : BHub
    {
        /// <summary>
        /// Set on pause and cleared at the end of the resume branch, so the resume work runs only
        /// if a pause was seen first. A resume with no earlier pause leaves both games untouched.
        /// </summary>
        private bool isCanShowFlashMess;

        /// <summary>
        /// Passes the fixed hub name "minigameHub" to the base hub; the constructor does no other
        /// work.
        /// </summary>
        public MinigameHub() : base("minigameHub")
        {

        }

        /// <summary>
        /// On pause, three-card results are suppressed and TaiXiu state is cleared. On resume, each
        /// active game is rebuilt from server data. With the three-card container active, a pause
        /// followed by a resume runs IsAllowShowResult = false, then ClearWhenClose, then TcRoom.
        /// </summary>
        void OnApplicationPause(bool isApplicationPause)
        {
            if (isApplicationPause)
            {
                isCanShowFlashMess = true;
                //3Card
                if (BSingleton<ThreeCardGameManager>.Instance != null && BSingleton<ThreeCardGameManager>.Instance.Container.gameObject.activeInHierarchy)
                {
                    BSingleton<ThreeCardGameManager>.Instance.Container.IsAllowShowResult = false;
                }
                //TaiXiu
                if (BSingleton<TaiXiuManager>.Instance != null && BSingleton<TaiXiuManager>.Instance.Container.gameObject.activeInHierarchy)
                {
                    BSingleton<TaiXiuManager>.Instance.Container.ClearWhenClose();
                }
            }
            else
            {
                //3Card
                if (BSingleton<ThreeCardGameManager>.Instance != null && BSingleton<ThreeCardGameManager>.Instance.Container.gameObject.activeInHierarchy && isCanShowFlashMess)
                {
                    // Clearing comes before TcRoom so the room state sent back after re-entry
                    // lands on an empty container.
                    BSingleton<ThreeCardGameManager>.Instance.Container.ClearWhenClose();
                    TcRoom();
                }
                //TaiXiu
                if (BSingleton<TaiXiuManager>.Instance != null && BSingleton<TaiXiuManager>.Instance.Container.gameObject.activeInHierarchy && isCanShowFlashMess)
                {
                    // On resume the room list and the current session are requested, as in Init
                    // and the reconnect paths.
                    GetCurrentRooms(BSingleton<TaiXiuManager>.Instance.Container.BetType);
                    GetCurrentSession();
                }
                // Reset on every resume, even when no game was active, so the next resume needs a
                // new pause first.
                isCanShowFlashMess = false;
            }
        }

        /// <summary>
        /// Runs in two modes keyed on IsInit. On a first call it shows loading and opens the
        /// connection through the base Init overload; InitDone then hides loading and fetches game
        /// state. When already initialised, it skips connecting and refreshes whichever game
        /// container is active.
        /// </summary>
        public override void Init()
        {
            var domainConfig = GameManager.GameConfig.DomainConfig;
            var url = domainConfig.MiniGameHubUrl;

            // The connection already exists, so only the game state is re-requested. No loading
            // popup is shown in this branch.
            if (IsInit)
            {
                //3Card
                if (BSingleton<ThreeCardGameManager>.Instance != null && BSingleton<ThreeCardGameManager>.Instance.Container.gameObject.activeInHierarchy)
                {
                    TcRoom();
                }

                //TaiXiu
                if (BSingleton<TaiXiuManager>.Instance && BSingleton<TaiXiuManager>.Instance.Container.gameObject.activeInHierarchy)
                {
                    GetCurrentRooms(BSingleton<TaiXiuManager>.Instance.Container.BetType);
                    GetCurrentSession();
                }
            }
            else
            {
                // This loading popup is hidden again in InitDone once the connection is ready.
                BDontDestroySingleton<PopupManager>.Instance.ShowLoading(15f);
                // The authentication cookie from the GameManager connector is passed into the
                // connection, and this hub is passed as the hub to use.
                Init(Name, url, BDontDestroySingleton<GameManager>.Instance.Connector.AuthenCookie, this);
            }
        }

        /// <summary>
        /// Completes the first-time path of Init. It hides the loading popup shown there and enters
        /// the three-card room or loads TaiXiu rooms and session, whichever container is active.
        /// </summary>
        public override void InitDone()
        {
            BDontDestroySingleton<PopupManager>.Instance.HideLoading();

            //3Card
            if (BSingleton<ThreeCardGameManager>.Instance != null && BSingleton<ThreeCardGameManager>.Instance.Container.gameObject.activeInHierarchy)
            {
                TcRoom();
            }

            //TaiXiu
            if (BSingleton<TaiXiuManager>.Instance && BSingleton<TaiXiuManager>.Instance.Container.gameObject.activeInHierarchy)
            {
                GetCurrentRooms(BSingleton<TaiXiuManager>.Instance.Container.BetType);
                GetCurrentSession();
            }
        }

        /// <summary>
        /// The base handler runs first. Then a loading popup is shown, which OnReconnected hides.
        /// Only the three-card game gets a flash message and a cleared container here; TaiXiu is
        /// left as is until reconnection finishes.
        /// </summary>
        public override void OnReconnecting()
        {
            base.OnReconnecting();
            BDontDestroySingleton<PopupManager>.Instance.ShowLoading(15f);
            if (BSingleton<ThreeCardGameManager>.Instance != null && BSingleton<ThreeCardGameManager>.Instance.Container.gameObject.activeInHierarchy)
            {
                // Passes false and 5 to the container's flash-message coroutine, which must be
                // started from this hub with StartCoroutine.
                StartCoroutine(BSingleton<ThreeCardGameManager>.Instance.Container.IeShowFlashMess(false, "Kết nối lại", 5));
                BSingleton<ThreeCardGameManager>.Instance.Container.ClearWhenClose();
            }
        }

        /// <summary>
        /// Shows a confirm popup whose callback is OnBackAction, then clears both active game
        /// containers so no stale round stays on screen behind the popup.
        /// </summary>
        public override void OnClosed()
        {
            //show popup YES NO
            BDontDestroySingleton<PopupManager>.Instance.ShowMessageConfirm("Kết nối thất bại", OnBackAction);

            //3Card
            if (BSingleton<ThreeCardGameManager>.Instance != null && BSingleton<ThreeCardGameManager>.Instance.Container.gameObject.activeInHierarchy)
            {
                BSingleton<ThreeCardGameManager>.Instance.Container.ClearWhenClose();
            }
            //TaiXiu
            if (BSingleton<TaiXiuManager>.Instance != null && BSingleton<TaiXiuManager>.Instance.Container.gameObject.activeInHierarchy)
            {
                BSingleton<TaiXiuManager>.Instance.Container.ClearWhenClose();
            }
        }

        /// <summary>
        /// Hides the loading popup from OnReconnecting before calling the base handler. It then
        /// rebuilds each active game the same way InitDone does: TcRoom for three-card, and room
        /// list plus session for TaiXiu.
        /// </summary>
        public override void OnReconnected()
        {
            BDontDestroySingleton<PopupManager>.Instance.HideLoading();
            base.OnReconnected();
            //3Card
            if (BSingleton<ThreeCardGameManager>.Instance != null && BSingleton<ThreeCardGameManager>.Instance.Container.gameObject.activeInHierarchy)
            {
                StartCoroutine(BSingleton<ThreeCardGameManager>.Instance.Container.IeShowFlashMess(false, "Kết nối lại thành công", 2));
                TcRoom();
            }
            //TaiXiu
            if (BSingleton<TaiXiuManager>.Instance && BSingleton<TaiXiuManager>.Instance.Container.gameObject.activeInHierarchy)
            {
                GetCurrentRooms(BSingleton<TaiXiuManager>.Instance.Container.BetType);
                GetCurrentSession();
            }
        }

        /// <summary>
        /// Callback of the close confirm popup. It marks the user as in the lobby, calls the base
        /// Reset, then loads the "Lobby" scene through the popup manager's loading screen.
        /// </summary>
        void OnBackAction()
        {
            BDontDestroySingleton<GameManager>.Instance.UserState = EUserState.InLobby;
            Reset();

            BDontDestroySingleton<PopupManager>.Instance.ShowLoadingScene("Lobby");
        }


        #region ClientListener
        /// <summary>
        /// Registers a handler for each server push name. The generic arguments must match the
        /// payload shape the server sends for that name. For example, Ld_SetBet carries three
        /// values (bet list, amount, balance), so it uses the three-type overload. Prefix Tc_ goes
        /// to three-card handlers and Ld_ to TaiXiu handlers.
        /// </summary>
        public void ClientListener()
        {
            On<ThreeCardSession>("Tc_Session", s => SessionChangedTc(s));
            On<List<ThreeCardResult>>("Tc_ResultRandom", r => ResultTc(r));
            On<List<ThreeCardAccountResult>>("Tc_AccountResult", r => AccountResultTc(r));
            On<List<ThreeCardGameHistory>>("Tc_History", g => GameHistoryTc(g));
            On<ThreeCardRoomInfo>("Tc_SetRoomInfo", r => RoomInfoTc(r));
            On<ThreeCardBetData>("Tc_SetBet", r => SetBetTc(r));
            On<List<ThreeCardAccountResult>>("Tc_Vip_AccountResult", r => VipAccountResult(r));
            On<List<ThreeCardVipPosition>>("Tc_SetVipPosition", r => SetVipPositionTc(r));
            On<JackpotData>("Tc_Jackpot", j => UpdateJackpot(j));

            // The only registration whose handler is an instance method, because ClientMessageTc
            // starts a coroutine.
            On<ClientMessage>("Tc_ClientMessage", s => ClientMessageTc(s));


            //Tài Xỉu
            On<List<LdRoom>>("Ld_CurrentRooms", l => CurrentRoomsTaiXiu(l));
            On<LdSession>("Ld_Session", s => CurrentSessionTaiXiu(s));

            On<List<TxHistoryModel>>("Ld_History", l => GetHistoryTaiXiu(l));

            // The same name is sent as an outgoing call by SetBet. That call's reply is read
            // there; this listener receives the pushed bet list together with the amount and
            // balance.
            On<List<AccountBetModel>, long, long>("Ld_SetBet", (bets, amount, balance) => UpdateBetTaiXiu(bets, amount, balance));

            On<LdSessionResult>("Ld_ResultRandom", r => UpdateResult(r));

            On<List<BetDetailsModel>>("Ld_AccountResult", l => UpdateAccountResult(l));

            // Receives two values, a room and a list of bet details, and passes both to the TaiXiu
            // container's Refund.
            On<LdRoom, List<BetDetailsModel>>("Ld_EndRefund", (l, l2) => UpdateRefund(l, l2));
        }
        #endregion

        #region CallServer ThreeCard

        /// <summary>
        /// Vào room ThreeCard
        /// </summary>
        public void TcRoom()
        {
            // The reply goes to OnRoomQuit, which only logs it as a string. Room data for the
            // screen comes from the Tc_ listeners.
            Call("Tc_Room", OnRoomQuit);
        }

        /// <summary>
        /// Sit to Vip mode
        /// </summary>
        public void TcSitToVip(int sitPos)
        {
            // The reply is read in OnSitToVip, where a negative value means an error code.
            Call("Tc_SitToVip", OnSitToVip, sitPos);
        }

        /// <summary>
        /// StandUp Vip
        /// </summary>
        public void TcStandUpVip()
        {
            Call("Tc_StandUpVip", OnStandUpVip);
        }

        /// <summary>
        /// bet value and zone.
        /// </summary>
        /// <param name="zone">zone</param>
        public void TcSetBet(int zone, int chipIndex, long amount)
        {
            // Reads the reply as a long. A negative value is an error code that ConvertError turns
            // into flash text, and zero or more shows the success text. For example, a reply of -2
            // shows ConvertError(-2), and a reply of 1000 shows the success message.
            Call("Tc_SetBet", (hub, connection, ret) =>
            {
                long betValue = ConvertReturn<long>(ret.ReturnValue);
                if (betValue < 0)
                {
                    StartCoroutine(BSingleton<ThreeCardGameManager>.Instance.Container.IeShowFlashMess(false, BSingleton<ThreeCardGameManager>.Instance.Container.ConvertError(betValue), 2));
                }
                else
                {
                    StartCoroutine(BSingleton<ThreeCardGameManager>.Instance.Container.IeShowFlashMess(false, "Đặt cược thành công", 2));
                }
            }, zone, chipIndex, amount);
        }

        /// <summary>
        /// Đặt lại cược vòng vừa chơi
        /// </summary>
        public void TcReBet(int index, bool isVip)
        {
            // The reply is only logged. Any state change on screen has to come from pushed events.
            Call("Tc_ReBet", (hub, connection, ret) =>
            {
                Debug.Log(ConvertReturn<string>(ret.ReturnValue));
            }, index, isVip);
        }

        /// <summary>
        /// Hoàn tất cược
        /// </summary>
        public void TcFinishBet(int zone)
        {
            // Sends the zone and only logs the string reply.
            Call("Tc_FinishBet", (hub, connection, ret) =>
            {
                var message = ConvertReturn<string>(ret.ReturnValue);
                Debug.Log(message);
            }, zone);
        }

        /// <summary>
        ///  Setbet Value = 0
        /// </summary>
        public void TcReset(int chipIndex)
        {
            // Sends the chip index and only logs the reply; the container is not reset from here.
            Call("Tc_Reset", (hub, connection, ret) =>
            {
                var message = ConvertReturn<string>(ret.ReturnValue);
                Debug.Log(message);
            }, chipIndex);
        }

        /// <summary>
        /// Request Account Result
        /// </summary>
        /// <param name="reportId">ID tính tiền</param>
        public void TcAccountResult(long reportId)
        {
            // Sends the report id and logs the reply. Results are shown by the Tc_AccountResult
            // listener.
            Call("Tc_AccountResult", (hub, connection, ret) =>
            {
                var message = ConvertReturn<string>(ret.ReturnValue);
                Debug.Log(message);
            }, reportId);
        }

        /// <summary>
        /// hide dealer
        /// </summary>
        public void TcHide()
        {
            // The server method name is Tc_HideDice, even though this wrapper is named TcHide.
            Call("Tc_HideDice", (hub, connection, ret) =>
            {
                var message = ConvertReturn<string>(ret.ReturnValue);
                Debug.Log(message);
            });
        }
        #endregion

        #region CallServer TaiXiu

        /// <summary>
        /// Get danh sách phòng
        /// </summary>
        public void GetCurrentRooms(int type)
        {
            // The reply is discarded. In this class, room lists are only handled by the
            // Ld_CurrentRooms listener.
            Call("TaiXiu_CurrentRooms", (hub, connection, ret) =>
                {
                }, type);
        }

        /// <summary>
        /// lấy thông tin phiên
        /// </summary>
        public void GetCurrentSession()
        {
            // Takes no arguments and ignores its reply. Session data on screen comes through the
            // Ld_Session listener.
            Call("TaiXiu_GetCurrentSession",
                (hub, connection, ret) =>
                {
                });
        }

        /// <summary>
        /// Đặt cược
        /// </summary>
        public void SetBet(int type, int betIndex, long betAmount)
        {
            // Sends to Ld_SetBet, the same name the ClientListener registers for pushed bet data.
            Call("Ld_SetBet", (hub, connection, ret) =>
             {
                 // The reply is turned into text and parsed as an int. The resulting code is
                 // passed to the TaiXiu container's ShowMessage, which decides what to display.
                 TaiXiuManager.Instance.Container.ShowMessage(int.Parse(ret.ReturnValue.ToString()));

             }, type, betIndex, betAmount);
        }

        /// <summary>
        /// Lấy kết quả phiên
        /// </summary>
        public void GetCurrentResult()
        {
            // The reply is ignored. The only result handler in this class is the Ld_ResultRandom
            // listener.
            Call("TaiXiu_CurrentResult",
                (hub, connection, ret) =>
                {
                });
        }

        /// <summary>
        /// lấy kết quả đặt cược
        /// </summary>
        public void GetAccountResult(long sessionId)
        {
            // Sends the session id and ignores the reply. Account results are handled by the
            // Ld_AccountResult listener.
            Call("TaiXiu_GetAccountResult",
                (hub, connection, ret) =>
                {
                }, sessionId);
        }

        /// <summary>
        /// ẩn xúc xắc
        /// </summary>
        public void HideDice()
        {
            // Sends no arguments and ignores the reply.
            Call("TaiXiu_HideDice",
                (hub, connection, ret) =>
                {
                });
        }
        #endregion

        #region RecieveServer
        #region ThreeCard

        /// <summary>
        /// Like every static handler below, this forwards the payload only when the manager
        /// instance exists and its container is active. Pushes that arrive while the screen is
        /// closed are dropped, not queued.
        /// </summary>
        static void SessionChangedTc(ThreeCardSession session)
        {
            if (BSingleton<ThreeCardGameManager>.Instance != null && BSingleton<ThreeCardGameManager>.Instance.Container.gameObject.activeInHierarchy)
            {
                BSingleton<ThreeCardGameManager>.Instance.Container.UpdateSession(session);
            }
        }

        /// <summary>
        /// The container decides whether to show the results. OnApplicationPause turns off its
        /// IsAllowShowResult flag while the app is paused.
        /// </summary>
        static void ResultTc(List<ThreeCardResult> results)
        {
            if (BSingleton<ThreeCardGameManager>.Instance != null && BSingleton<ThreeCardGameManager>.Instance.Container.gameObject.activeInHierarchy)
            {
                BSingleton<ThreeCardGameManager>.Instance.Container.ShowResult(results);
            }
        }

        /// <summary>
        /// Payloads from Tc_AccountResult go to ShowVipResult on the container.
        /// </summary>
        static void AccountResultTc(List<ThreeCardAccountResult> results)
        {
            if (BSingleton<ThreeCardGameManager>.Instance != null && BSingleton<ThreeCardGameManager>.Instance.Container.gameObject.activeInHierarchy)
            {
                BSingleton<ThreeCardGameManager>.Instance.Container.ShowVipResult(results);
            }
        }

        /// <summary>
        /// Passes the history list to the container unchanged.
        /// </summary>
        static void GameHistoryTc(List<ThreeCardGameHistory> history)
        {
            if (BSingleton<ThreeCardGameManager>.Instance != null && BSingleton<ThreeCardGameManager>.Instance.Container.gameObject.activeInHierarchy)
            {
                BSingleton<ThreeCardGameManager>.Instance.Container.ShowGameHistory(history);
            }
        }

        /// <summary>
        /// Passes the room info to the container's UpdateRoom unchanged.
        /// </summary>
        static void RoomInfoTc(ThreeCardRoomInfo room)
        {
            if (BSingleton<ThreeCardGameManager>.Instance != null && BSingleton<ThreeCardGameManager>.Instance.Container.gameObject.activeInHierarchy)
            {
                BSingleton<ThreeCardGameManager>.Instance.Container.UpdateRoom(room);
            }
        }

        /// <summary>
        /// Applies pushed bet data through the container's SetBet. This is separate from the reply
        /// handled in TcSetBet.
        /// </summary>
        static void SetBetTc(ThreeCardBetData betData)
        {
            if (BSingleton<ThreeCardGameManager>.Instance != null && BSingleton<ThreeCardGameManager>.Instance.Container.gameObject.activeInHierarchy)
            {
                BSingleton<ThreeCardGameManager>.Instance.Container.SetBet(betData);
            }
        }

        /// <summary>
        /// Vip Result
        /// </summary>
        static void VipAccountResult(List<ThreeCardAccountResult> results)
        {
            if (BSingleton<ThreeCardGameManager>.Instance != null && BSingleton<ThreeCardGameManager>.Instance.Container.gameObject.activeInHierarchy)
            {
                BSingleton<ThreeCardGameManager>.Instance.Container.ShowAccountResult(results, true);
            }
        }

        /// <summary>
        /// Passes the seat list to the container to draw the VIP players.
        /// </summary>
        static void SetVipPositionTc(List<ThreeCardVipPosition> positions)
        {
            if (BSingleton<ThreeCardGameManager>.Instance != null && BSingleton<ThreeCardGameManager>.Instance.Container.gameObject.activeInHierarchy)
            {
                BSingleton<ThreeCardGameManager>.Instance.Container.RenderVipPlayer(positions);
            }
        }

        /// <summary>
        /// Bound to Tc_Jackpot. It updates the jackpot only on the three-card container, not on
        /// TaiXiu.
        /// </summary>
        static void UpdateJackpot(JackpotData jackpot)
        {
            if (BSingleton<ThreeCardGameManager>.Instance != null && BSingleton<ThreeCardGameManager>.Instance.Container.gameObject.activeInHierarchy)
            {
                BSingleton<ThreeCardGameManager>.Instance.Container.UpdateJackpot(jackpot);
            }
        }

        /// <summary>
        /// Must be an instance method because StartCoroutine needs this hub. The message code is
        /// turned into text with the same ConvertError used for call replies.
        /// </summary>
        void ClientMessageTc(ClientMessage message)
        {
            if (BSingleton<ThreeCardGameManager>.Instance != null && BSingleton<ThreeCardGameManager>.Instance.Container.gameObject.activeInHierarchy)
            {
                StartCoroutine(BSingleton<ThreeCardGameManager>.Instance.Container.IeShowFlashMess(false, BSingleton<ThreeCardGameManager>.Instance.Container.ConvertError(message.Code), 2));
            }
        }


        /// <summary>
        /// Thực hiện join room
        /// serverMethod: 'Tc_Room'
        /// </summary>
        void OnRoomQuit(Hub hub, BestHTTP.SignalR.Messages.ClientMessage connection, ResultMessage ret)
        {
            Debug.Log(ConvertReturn<string>(ret.ReturnValue));
        }

        /// <summary>
        /// Uses the same sign rule as TcSetBet: a negative long is shown through ConvertError, and
        /// any other value shows the registration success text.
        /// </summary>
        void OnSitToVip(Hub hub, BestHTTP.SignalR.Messages.ClientMessage connection, ResultMessage ret)
        {
            var betValue = ConvertReturn<long>(ret.ReturnValue);
            if (betValue < 0)
            {
                StartCoroutine(BSingleton<ThreeCardGameManager>.Instance.Container.IeShowFlashMess(false, BSingleton<ThreeCardGameManager>.Instance.Container.ConvertError(betValue), 2));
            }
            else
            {
                StartCoroutine(BSingleton<ThreeCardGameManager>.Instance.Container.IeShowFlashMess(false, "Đăng ký chơi vi pheo thành công", 2));
            }
        }

        /// <summary>
        /// Acts only when the reply is zero or more. It resets the container with SetToFirstValue
        /// and then shows the success text; a negative reply gets no message and no reset.
        /// </summary>
        void OnStandUpVip(Hub hub, BestHTTP.SignalR.Messages.ClientMessage connection, ResultMessage ret)
        {
            var betValue = ConvertReturn<long>(ret.ReturnValue);
            if (betValue >= 0)
            {
                BSingleton<ThreeCardGameManager>.Instance.Container.SetToFirstValue();
                StartCoroutine(BSingleton<ThreeCardGameManager>.Instance.Container.IeShowFlashMess(false, "Hủy đăng kí thành công", 2));
            }
        }

        #endregion

        #region TaiXiu
        /// <summary>
        /// Danh sách phòng
        /// </summary>
        static void CurrentRoomsTaiXiu(List<LdRoom> rooms)
        {
            if (BSingleton<TaiXiuManager>.Instance && BSingleton<TaiXiuManager>.Instance.Container.gameObject.activeInHierarchy)
            {
                BSingleton<TaiXiuManager>.Instance.Container.CurrentRoomsTaiXiu(rooms);
            }
        }

        /// <summary>
        /// Trạng thái phiên
        /// </summary>
        static void CurrentSessionTaiXiu(LdSession session)
        {
            if (BSingleton<TaiXiuManager>.Instance && BSingleton<TaiXiuManager>.Instance.Container.gameObject.activeInHierarchy)
            {
                BSingleton<TaiXiuManager>.Instance.Container.CurrentSessionTaiXiu(session);
            }
        }

        /// <summary>
        /// Lịch sử kết quả
        /// </summary>
        static void GetHistoryTaiXiu(List<TxHistoryModel> history)
        {
            if (BSingleton<TaiXiuManager>.Instance && BSingleton<TaiXiuManager>.Instance.Container.gameObject.activeInHierarchy)
            {
                BSingleton<TaiXiuManager>.Instance.Container.LoadHistory(history);
            }
        }

        /// <summary>
        /// Thông tin đặt cược
        /// </summary>
        static void UpdateBetTaiXiu(List<AccountBetModel> bets, long amount, long balance)
        {
            if (BSingleton<TaiXiuManager>.Instance && BSingleton<TaiXiuManager>.Instance.Container.gameObject.activeInHierarchy)
            {
                BSingleton<TaiXiuManager>.Instance.Container.UpdateBetOfAccount(bets, amount, balance);
            }
        }

        /// <summary>
        /// Kết quả của phiên
        /// </summary>
        static void UpdateResult(LdSessionResult result)
        {
            if (BSingleton<TaiXiuManager>.Instance && BSingleton<TaiXiuManager>.Instance.Container.gameObject.activeInHierarchy)
            {
                BSingleton<TaiXiuManager>.Instance.Container.UpdateResultTaiXiu(result);
            }
        }



        /// <summary>
        /// Ket qua cá cược của phiên
        /// </summary>
        static void UpdateAccountResult(List<BetDetailsModel> results)
        {
            if (BSingleton<TaiXiuManager>.Instance && BSingleton<TaiXiuManager>.Instance.Container.gameObject.activeInHierarchy)
            {
                BSingleton<TaiXiuManager>.Instance.Container.ResultOfAccount(results);
            }
        }

        /// <summary>
        /// Refund nếu ko có ai đặt
        /// </summary>
        static void UpdateRefund(LdRoom room, List<BetDetailsModel> refunds)
        {
            if (BSingleton<TaiXiuManager>.Instance && BSingleton<TaiXiuManager>.Instance.Container.gameObject.activeInHierarchy)
            {
                BSingleton<TaiXiuManager>.Instance.Container.Refund(room, refunds);
            }
        }
        #endregion
        #endregion
    }
}
