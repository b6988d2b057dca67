using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Models.Common;
using BestHTTP;
using Newtonsoft.Json;
using Assets.Scripts.Managers.Profile.Security;
using Tortanix.Scripts.Configs;
using Tortanix.Scripts.Enums;
using Tortanix.Scripts.Models;
using Tortanix.Scripts.Models.Authen;
using Tortanix.Scripts.Models.Common;
using Tortanix.Scripts.Models.Games.TaiXiu;
using Tortanix.Scripts.Models.Games.ThreeCard;
using Tortanix.Scripts.Models.Games.Vqmm;
using Tortanix.Scripts.Models.Profile;
using Tortanix.Scripts.Models.Profile.Inbox;
using Tortanix.Scripts.Models.Profile.Mail;
using Tortanix.Scripts.Models.Shop;
using Tortanix.Scripts.Models.Shop.Transfer;
using UnityEngine;

namespace Tortanix.Scripts.Connection
{
    /// <summary>
    /// The client's HTTP calls to the backend. Each sends the session cookie, reads the reply in
    /// the ResponseModel envelope and hands the data to its callback on the frame loop.
    /// </summary>
    public class Connector : BaseConnector
    {
        private static DomainConfig Domain
        {
            get { return GameManager.GameConfig.DomainConfig; }
        }

        /// <summary>
        /// GET when data is null, else POST; the reply is parsed as T, a null value leaving its
        /// member unset. A failed request or a reply that is not JSON goes to fail.
        /// </summary>
        private void Send<T>(string url, Hashtable data, Action<T, HTTPResponse> done, Action fail)
        {
            Action<HTTPResponse> ok = response =>
            {
                T model;
                try
                {
                    model = JsonConvert.DeserializeObject<T>(response.DataAsText, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
                }
                catch (JsonException)
                {
                    if (fail != null) fail();
                    return;
                }
                done(model, response);
            };
            if (data == null)
                GET(url, true, ok, fail);
            else
                POST(url, data, true, ok, fail);
        }

        /// <summary>
        /// Sends the request and gives the reply's data to done when its code is 1. Any other code
        /// goes to fail, or, without one, is shown as a message.
        /// </summary>
        private void Call<T>(string url, Hashtable data, Action<T> done, Action<ResponseModel> fail = null)
        {
            Send<ResponseModel<T>>(url, data, (model, response) =>
            {
                if (model.Code == AuthenModel.Success)
                {
                    done(model.DataResponse);
                }
                else if (fail != null)
                {
                    fail(new ResponseModel { Code = model.Code, Messenger = model.Messenger });
                }
                else
                {
                    BDontDestroySingleton<PopupManager>.Instance.ShowMessage(model.Messenger, 3f);
                }
            }, () =>
            {
                if (fail != null) fail(new ResponseModel { Code = -1, Messenger = "Không kết nối được máy chủ." });
            });
        }

        /// <summary>
        /// Signs in with name and password. The reply's code says whether the login is done or
        /// asks for the OTP step; either way the session cookie is kept.
        /// </summary>
        public void Login(string userName, string password, Action<AuthenModel> done)
        {
            var data = new Hashtable { { "UserName", userName }, { "Password", password } };
            Send<AuthenModel>(Domain.Authentication, data, (model, response) =>
            {
                SetCookie(response);
                IsLogin = model.Code == AuthenModel.Success;
                done(model);
            }, () => done(new AuthenModel { Code = -1, Messenger = "Không kết nối được máy chủ." }));
        }

        /// <summary>
        /// Sends the one-time code of the pending login; success signs the session in.
        /// </summary>
        public void LoginOtp(string otp, int otpType, Action<AuthenModel> done, Action<AuthenModel> fail)
        {
            var data = new Hashtable { { "Otp", otp }, { "Type", otpType } };
            Send<AuthenModel>(Domain.CheckOtp, data, (model, response) =>
            {
                if (model.Code == AuthenModel.Success)
                {
                    SetCookie(response);
                    IsLogin = true;
                    done(model);
                }
                else
                {
                    fail(model);
                }
            }, () => fail(new AuthenModel { Code = -1 }));
        }

        public void Logout(Action done)
        {
            Send<ResponseModel>(Domain.Logout, null, (model, response) => done(), done);
            IsLogin = false;
        }

        public void GetAccountInfo(Action<AccountModel> done)
        {
            Send<ResponseModel<AccountModel>>(Domain.GetAccountInfo, null, (model, response) => done(model.DataResponse), null);
        }

        public void LuckyWheelGetTurn(Action<int> done)
        {
            Send<ResponseModel<int>>(Domain.LwGetTurn, null, (model, response) => done(model.DataResponse), null);
        }

        public void GetUnreadMessage(Action<int> done)
        {
            Send<ResponseModel<int>>(Domain.GetCountInbox, null, (model, response) => done(model.DataResponse), null);
        }

        public void GetListJackpot(Action<List<JackpotModel>> done)
        {
            Send<JackpotModelData>(Domain.GetListJackpot, null, (model, response) => done(model.Data), null);
        }

        public void GetAccountHistory(int type, int subType, int page, int size, Action<List<TransactionHistory>> done)
        {
            Call(Domain.GetAccountHistory + "?type=" + type + "&subType=" + subType + "&page=" + page + "&size=" + size, null, done);
        }

        public void GetCashOutDetail(long transId, Action<List<CardDetail>> done)
        {
            Call(Domain.GetCashOutDetail + "?id=" + transId, null, done);
        }

        /// <summary>
        /// Fetches a new captcha image of the given kind.
        /// </summary>
        public void GetCaptcha(ECaptchaType type, Action<Texture2D> done, Action fail)
        {
            string url = type == ECaptchaType.AccountCaptcha ? Domain.CaptchaIdAccount
                : type == ECaptchaType.GiftCodeCaptcha ? Domain.CaptchaGiftCode : Domain.CaptchaProfile;
            GET(url, true, response =>
            {
                var texture = new Texture2D(1, 1);
                texture.LoadImage(response.Data);
                done(texture);
            }, fail);
        }

        public void UpdateAvatar(int avatarId, Action<int> done)
        {
            Call(Domain.UpdateAvatar, new Hashtable { { "AvatarID", avatarId } }, done);
        }

        public void UpdateUserProfile(string displayName, string email, string phone, string address, Action<ChangeAccountInfoResponse> done)
        {
            var data = new Hashtable { { "DisplayName", displayName }, { "Email", email }, { "Phone", phone }, { "Address", address } };
            Call(Domain.UpdateAccount, data, done);
        }

        public void ChangePassword(string password, string newPassword, string confirmPassword, string captcha, Action done, Action<ResponseModel> fail)
        {
            var data = new Hashtable { { "OldPassword", password }, { "NewPassword", newPassword }, { "ConfirmPassword", confirmPassword }, { "Captcha", captcha } };
            Call<object>(Domain.ChangePassword, data, result => done(), fail);
        }

        public void GetAccountStock(Action<ZonStockBalance> done)
        {
            Call(Domain.GetAccountStock, null, done);
        }

        /// <summary>
        /// Locks the amount in the vault; UnReserverBalance takes it back.
        /// </summary>
        public void ReserveBalance(TypeBlock type, long amount, string captcha, Action<ZonStockBalance> done, Action<ResponseModel> fail)
        {
            Call(Domain.ReserveBalance, new Hashtable { { "Type", (int)type }, { "Amount", amount }, { "Captcha", captcha } }, done, fail);
        }

        public void UnReserverBalance(TypeBlock type, long amount, string captcha, Action<ZonStockBalance> done, Action<ResponseModel> fail)
        {
            Call(Domain.UnReserverBalance, new Hashtable { { "Type", (int)type }, { "Amount", amount }, { "Captcha", captcha } }, done, fail);
        }

        public void GetInboxInfo(int page, Action<ListEmailInbox> done)
        {
            Call(Domain.GetInboxInfo + "?page=" + page, null, done);
        }

        public void GetOutInfo(int page, Action<ListEmailOutbox> done)
        {
            Call(Domain.GetOutInfo + "?page=" + page, null, done);
        }

        public void UpdateInboxStatus(int inboxId, Action done)
        {
            Call<int>(Domain.UpdateInboxStatus, new Hashtable { { "InboxID", inboxId } }, unread => done());
        }

        public void DeleteInboxMail(int inboxId, Action done)
        {
            Call<int>(Domain.DeleteInboxMail, new Hashtable { { "ID", inboxId } }, id => done());
        }

        public void DeleteOutboxMail(int outboxId, Action done)
        {
            Call<int>(Domain.DeleteOutboxMail, new Hashtable { { "ID", outboxId } }, id => done());
        }

        /// <summary>
        /// Asks to move Zon to another account; the reply gives the balance that the sender will
        /// keep, and ConfirmTransferAccount then makes the transfer.
        /// </summary>
        public void TransferAccount(InputTransferModel input, Action<TransferModel> done)
        {
            var data = new Hashtable { { "NickName", input.NickName }, { "Amount", input.TotalZonWillTranfer }, { "Reason", input.Reason } };
            Call(Domain.TransferAccount, data, done);
        }

        public void ConfirmTransferAccount(Action<TransferConfirmModel> done)
        {
            Call(Domain.ConfirmTransferAccount, new Hashtable(), done);
        }

        public void SendEmail(string to, string subject, string body, Action done)
        {
            Call<int>(Domain.SendEmail, new Hashtable { { "To", to }, { "Subject", subject }, { "Body", body } }, id => done());
        }

        /// <summary>
        /// Uses a gift code; the result says what it gave, or why it gave nothing.
        /// </summary>
        public void UseGiftCode(string giftCode, Action<UseGiftCodeResultModel> done)
        {
            Send<ResponseModel<UseGiftCodeResultModel>>(Domain.UseGiftCode, new Hashtable { { "GiftCode", giftCode } },
                (model, response) => done(model.DataResponse ?? new UseGiftCodeResultModel { ResponseStatus = model.Code, TextRessponse = model.Messenger }), null);
        }

        public void CreateCampaign(long value, int quantity, Action<GiftCodeCampaignModel> done)
        {
            Call(Domain.CreateCampaign, new Hashtable { { "Value", value }, { "Quantity", quantity } }, done);
        }

        public void ConfirmCreateCampaign(int campaignId, Action<GiftCodeCampaignModel> done)
        {
            Call(Domain.ConfirmCreateCampaign, new Hashtable { { "CampaignID", campaignId } }, done);
        }

        public void CancelGiftCode(int campaignId, Action<GiftCodeCampaignModel> done)
        {
            Call(Domain.CancelGiftCode, new Hashtable { { "CampaignID", campaignId } }, done);
        }

        public void GetCampaignsManager(Action<List<GiftCodeCampaignModel>> done)
        {
            Call(Domain.GetCampaignsManager, null, done);
        }

        public void GetListTelco(Action<ListTelcoModel> done)
        {
            Call(Domain.GetListTelco, null, done);
        }

        /// <summary>
        /// The agencies, for the agency list.
        /// </summary>
        public void GetAgency(Action<List<AgencyModel>> done)
        {
            Call(Domain.GetAgency, null, done);
        }

        /// <summary>
        /// The players with the most winnings, best first.
        /// </summary>
        public void GetRank(Action<List<RankModel>> done)
        {
            Call(Domain.GetRank, null, done);
        }

        /// <summary>
        /// Spends a lucky-wheel turn; the result gives the positions that the wheel lands on and
        /// the prize paid.
        /// </summary>
        public void LuckyWheelSpin(Action<HistoryModelElement> done, Action<ResponseModel> fail)
        {
            Call(Domain.LwSpin, new Hashtable(), done, fail);
        }

        public void LuckyWheelGetHistory(Action<List<HistoryModelElement>> done)
        {
            Call(Domain.LwGetHistory, null, done);
        }

        public void LuckyWheelGetTop(Action<LwTopRankModel> done)
        {
            Call(Domain.LwGetTop, null, done);
        }

        /// <summary>
        /// A call of the fishing game's HTTP side, under DomainConfig.TLNUrlConfig: GET when data
        /// is null, else POST. done gets the reply's status and body as they are (303 with an
        /// error), or isTimeOut when no reply came.
        /// </summary>
        private void CallFishing2(string path, Hashtable data, Action<ObroTor.ResponseData> done)
        {
            Action<HTTPResponse> ok = response => done(new ObroTor.ResponseData { statusCodeFishingJoy = response.StatusCode, data = response.DataAsText });
            Action fail = () => done(new ObroTor.ResponseData { isTimeOut = true });
            if (data == null)
                GET(Domain.TLNUrlConfig + path, true, ok, fail);
            else
                POST(Domain.TLNUrlConfig + path, data, true, ok, fail);
        }

        /// <summary>
        /// The fishing game's data: limits, features, speeds, guns and fish.
        /// </summary>
        public void GetGameDataFishing2(Action<ObroTor.ResponseData> done)
        {
            CallFishing2("", null, done);
        }

        public void GetHistoryGameFishing2(Action<ObroTor.ResponseData> done)
        {
            CallFishing2("/HistoryGame", null, done);
        }

        public void GetHistoryCashInFishing2(Action<ObroTor.ResponseData> done)
        {
            CallFishing2("/HistoryCashIn", null, done);
        }

        public void GetHistoryCashOutFishing2(Action<ObroTor.ResponseData> done)
        {
            CallFishing2("/HistoryCashOut", null, done);
        }

        public void GetTopWinFishing2(Action<ObroTor.ResponseData> done)
        {
            CallFishing2("/TopWin", null, done);
        }

        public void GetTopJackpotFishing2(Action<ObroTor.ResponseData> done)
        {
            CallFishing2("/TopJackpot", null, done);
        }

        /// <summary>
        /// A new captcha image of the fishing game's exchange.
        /// </summary>
        public void GetMiniDragonCaptcha(Action<Texture2D> done)
        {
            GET(Domain.TLNUrlConfig + "/Captcha", true, response =>
            {
                var texture = new Texture2D(1, 1);
                texture.LoadImage(response.Data);
                done(texture);
            });
        }

        /// <summary>
        /// Checks the code of the last captcha; each captcha is good for one check.
        /// </summary>
        public void MiniDragonVerifyCaptcha(string captcha, Action<ObroTor.ResponseData> done)
        {
            CallFishing2("/VerifyCaptcha", new Hashtable { { "Captcha", captcha } }, done);
        }

        /// <summary>
        /// Tai Xiu statistics over the sessions from fromSession to toSession, in two windows of
        /// count1 and count2 sessions; 0 leaves a value to the server.
        /// </summary>
        public void TxGetStatitics(Action<TxStatiticModel> done, int count1, int count2, int fromSession, int toSession)
        {
            Call(Domain.TxGetStatitics + "?count1=" + count1 + "&count2=" + count2 + "&from=" + fromSession + "&to=" + toSession, null, done);
        }

        /// <summary>
        /// Every bet of a Tai Xiu session in the room of the bet type, with what each paid.
        /// </summary>
        public void TxGetBetDetails(long sessionId, int betType, Action<GameResultModel> done)
        {
            Call(Domain.TxGetBetDetails + "?id=" + sessionId + "&type=" + betType, null, done);
        }

        /// <summary>
        /// The Three Card sessions whose jackpot was won.
        /// </summary>
        public void TcGetJackpotWinSessions(Action<List<ThreeCardJackpotWin>> done)
        {
            Call(Domain.TcGetJackpotWinSessions, null, done);
        }

        /// <summary>
        /// The free tickets of one slot game, room by room; the reply is read whole, and a failed
        /// request gives null.
        /// </summary>
        private void GetFreeTicket<T>(EGame game, Action<T> done) where T : class
        {
            Send<T>(Domain.SlotGetFreeTicket + "?gameId=" + (int)game, null, (model, response) => done(model), () => done(null));
        }

        /// <summary>
        /// The free tickets of the Cowboy game.
        /// </summary>
        public void GetFreeTicketCowboy(Action<Tortanix.Scripts.Models.Games.Farm.FreeTicketModel> done)
        {
            GetFreeTicket(EGame.Cowboy, done);
        }

        /// <summary>
        /// The free tickets of the Farm game.
        /// </summary>
        public void GetFreeTicketFarm(Action<Tortanix.Scripts.Models.Games.Farm.FreeTicketModel> done)
        {
            GetFreeTicket(EGame.Farm, done);
        }

        /// <summary>
        /// A page of the player's Cowboy spins, newest first.
        /// </summary>
        public void GetHistoryCowboy(int page, Action<Tortanix.Scripts.Models.Games.Cowboy.HistoryModel> done)
        {
            Call(Domain.CowboyGetHistorySpin + "?page=" + page, null, done);
        }

        /// <summary>
        /// A page of the Cowboy wins of one type (1 jackpots, 2 big wins, 3 bonus rounds), newest
        /// first.
        /// </summary>
        public void GetStatisticCowboy(int type, int page, Action<Tortanix.Scripts.Models.Games.Cowboy.StatisticModel> done)
        {
            Call(Domain.CowboyGetHistoryJackPot + "?type=" + type + "&page=" + page, null, done);
        }

        /// <summary>
        /// The free tickets of the VQZ game.
        /// </summary>
        public void GetFreeTicketVQZ(Action<Tortanix.Scripts.Models.Games.VQZ.FreeTicketModel> done)
        {
            GetFreeTicket(EGame.VQZ, done);
        }

        /// <summary>
        /// The state of the VQZ fund event, with its x2 times room by room.
        /// </summary>
        public void GetEventVQZ(Action<Tortanix.Scripts.Models.Games.VQZ.EventModel> done)
        {
            Call(Domain.VQZGetEvent, null, done);
        }
    }
}
