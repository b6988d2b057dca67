using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Models.Common;
using BestHTTP;
using Newtonsoft.Json;
using Tortanix.Scripts.Configs;
using Tortanix.Scripts.Models;
using Tortanix.Scripts.Models.Authen;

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
        /// GET when data is null, else POST; the reply is parsed as T. A failed request or a reply
        /// that is not JSON goes to fail.
        /// </summary>
        private void Send<T>(string url, Hashtable data, Action<T, HTTPResponse> done, Action fail)
        {
            Action<HTTPResponse> ok = response =>
            {
                T model;
                try
                {
                    model = JsonConvert.DeserializeObject<T>(response.DataAsText);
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
    }
}
