/*
 * Sends GET and POST requests through BestHTTP as Unity coroutines, adding device headers and
 * cookies to each request. PrepareRequestHeader adds identity headers, a hashed Client-Security
 * token and the stored cookies. POST responses feed SetCurrentRequestCookie, which updates the
 * cookie list that later requests send. The public GET, GETS, POST and POSTS methods start the
 * matching IEGet or IEPost coroutine on this MonoBehaviour.
 */
using BestHTTP;
using BestHTTP.Cookies;
using BestHTTP.SignalR.JsonEncoders;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Text;
using TNTBase.Scripts.Common.Utilities;
using UnityEngine;

namespace Tortanix.Scripts.Connection
{
    public class BaseConnector : MonoBehaviour, IConnector
    {
        /// <summary>
        /// Static and separate from BHub.DefaultEncoder; IEPost uses it to turn the Hashtable body
        /// into JSON.
        /// </summary>
        public static IJsonEncoder DefaultEncoder = new JSonDotnetEncoder();
        public string AuthenCookieDomain = string.Empty;
        public string AuthenCookieName = string.Empty;

        /// <summary>
        /// Holds the non-auth cookies from POST responses. PrepareRequestHeader adds them to every
        /// request, with or without isUseCookie.
        /// </summary>
        private readonly List<Cookie> _currentRequestCookie = new List<Cookie>();

        public BaseConnector()
        {
            // Field initialisers run first, so this cookie takes whatever AuthenCookieName holds
            // at construction, with an empty value.
            AuthenCookie = new Cookie(AuthenCookieName, string.Empty);
        }

        public BaseConnector(string authenCookieName)
        {
            AuthenCookieName = authenCookieName;
        }

        public Cookie AuthenCookie { get; set; }

        public bool IsLogin { get; set; }

        /// <summary>
        /// Replaces AuthenCookie only when the response has a cookie with the configured name, and
        /// rebuilds it on AuthenCookieDomain.
        /// </summary>
        public void SetCookie(HTTPResponse response)
        {
            if (response.Cookies == null)
                return;
            var c = response.Cookies.Find(x => x.Name.Equals(AuthenCookieName));
            if (c != null)
                AuthenCookie = new Cookie(c.Name, c.Value, c.Path, AuthenCookieDomain);
        }

        /// <summary>
        /// The first loop checks only the first cookie, because break ends it after one pass. If
        /// that cookie is the auth cookie, the stored list is cleared.
        /// </summary>
        private void SetCurrentRequestCookie(HTTPResponse response)
        {
            if (response.Cookies == null)
                return;
            foreach (var c in response.Cookies)
            {
                if (c.Name.Equals(AuthenCookieName))
                    _currentRequestCookie.Clear();
                break;
            }
            // Skips the auth cookie, replaces any stored cookie with the same name, and moves each
            // cookie onto AuthenCookieDomain. Names stay unique in the list.
            foreach (var c in response.Cookies)
            {
                if (c.Name.Equals(AuthenCookieName))
                    continue;
                var cookie = _currentRequestCookie.Find(x => x.Name.Equals(c.Name) && x.Domain.Equals(AuthenCookieDomain));
                if (cookie != null)
                    _currentRequestCookie.Remove(cookie);
                c.Domain = AuthenCookieDomain;
                _currentRequestCookie.Add(c);
            }
        }

        private void PrepareRequestHeader(HTTPRequest request, bool isUseCookie)
        {
            // Needs a device identifier of at least six characters, or Substring throws.
            var uniqueId = new string(SystemInfo.deviceUniqueIdentifier.Substring(0, 6).ToCharArray());
            var timeMili = DateTime.Now.Ticks.ToString();

            request.AddHeader("OsType", "0");
            request.AddHeader("Client-OS", "Unity " + Application.unityVersion + " - " +
                                           SystemInfo.operatingSystem + " " + AppInfo.OsVersionFullstring);
            request.AddHeader("Client-Version", Application.version);
            request.AddHeader("Device-Model", SystemInfo.deviceModel);
            request.AddHeader("Device-Name", SystemInfo.deviceName);
            request.AddHeader("Device-Unique", SystemInfo.deviceUniqueIdentifier);
            // The value is the MD5 of the device id, its first six characters and the tick count,
            // followed by "|" and the tick count, so the server can rebuild the hash.
            request.AddHeader("Client-Security", string.Format("{0}|{1}", MD5(SystemInfo.deviceUniqueIdentifier + uniqueId + timeMili), timeMili));
            request.AddHeader("Video-Status", "1");

            // The auth cookie is sent only when asked for and present.
            if (isUseCookie && AuthenCookie != null)
                request.Cookies.Add(AuthenCookie);
            if (_currentRequestCookie != null)
                request.Cookies.AddRange(_currentRequestCookie);
        }

        /// <summary>
        /// Calls callbackOk only when the request finished and has a response. Any other end state
        /// calls callbackFail.
        /// </summary>
        public IEnumerator IEGet(string url, bool isUseCookie, bool isUseSSL, Action<HTTPResponse> callbackOk = null,
            Action callbackFail = null)
        {
            // Adds a tick value so each URL is unique. For example, "a?b=1" becomes
            // "a?b=1&Time=<ticks>" and "a" becomes "a?Time=<ticks>".
            url = url.Contains("?")
                ? url + "&Time=" + DateTime.Now.Ticks
                : url + "?Time=" + DateTime.Now.Ticks;
            var requestGetData =
                new HTTPRequest(new Uri(url), HTTPMethods.Get, request =>
                {
                    if (request.State == HTTPRequestStates.Finished)
                    {
                        if (request.Response != null)
                        {
                            UnityEngine.Debug.LogError(request.Response.DataAsText);
                            callbackOk?.Invoke(request.Response);
                        }
                        else
                        {
                            callbackFail?.Invoke();
                        }
                    }
                    else
                    {
                        callbackFail?.Invoke();
                    }
                });
            PrepareRequestHeader(requestGetData, isUseCookie);
            requestGetData.UseAlternateSSL = isUseSSL;
            requestGetData.Send();
            // Yields on the sent request so the coroutine lasts as long as the request.
            yield return StartCoroutine(requestGetData);
        }

        /// <summary>
        /// The plain and S variants differ only in the isUseSSL value passed to IEGet, which sets
        /// UseAlternateSSL.
        /// </summary>
        public void GET(string url, bool isUseCookie, Action<HTTPResponse> callbackOk = null, Action callbackFail = null)
        {
            StartCoroutine(IEGet(url, isUseCookie, false, callbackOk, callbackFail));
        }

        public void GETS(string url, bool isUseCookie, Action<HTTPResponse> callbackOk = null, Action callbackFail = null)
        {
            StartCoroutine(IEGet(url, isUseCookie, true, callbackOk, callbackFail));
        }

        /// <summary>
        /// Unlike IEGet, this reads the response cookies into the stored list before calling
        /// callbackOk.
        /// </summary>
        public IEnumerator IEPost(string url, Hashtable data, bool isUseCookie, bool isUseSSL,
            Action<HTTPResponse> callbackOk = null, Action callbackFail = null)
        {
            var requestGetData =
                new HTTPRequest(new Uri(url), HTTPMethods.Post, request =>
                {
                    if (request.State == HTTPRequestStates.Finished)
                    {
                        if (request.Response != null)
                        {
                            SetCurrentRequestCookie(request.Response);
                            callbackOk?.Invoke(request.Response);
                        }
                        else
                        {
                            callbackFail?.Invoke();
                        }
                    }
                    else
                    {
                        callbackFail?.Invoke();
                    }
                });
            PrepareRequestHeader(requestGetData, isUseCookie);
            // The Hashtable is sent as a UTF-8 JSON body.
            requestGetData.RawData = Encoding.UTF8.GetBytes(DefaultEncoder.Encode(data));
            requestGetData.UseAlternateSSL = false;
            requestGetData.Send();
            yield return StartCoroutine(requestGetData);
        }

        public void POST(string url, Hashtable data, bool isUseCookie, Action<HTTPResponse> callbackOk = null,
            Action callbackFail = null)
        {
            StartCoroutine(IEPost(url, data, isUseCookie, false, callbackOk, callbackFail));
        }

        public void POSTS(string url, Hashtable data, bool isUseCookie, Action<HTTPResponse> callbackOk = null,
            Action callbackFail = null)
        {
            StartCoroutine(IEPost(url, data, isUseCookie, true, callbackOk, callbackFail));
        }

        /// <summary>
        /// Returns 32 uppercase hex characters, two for each of the 16 MD5 bytes.
        /// </summary>
        public static string MD5(string strToEncrypt)
        {
            // The input is upper-cased and given a fixed suffix before hashing, so the server must
            // repeat both steps to match.
            strToEncrypt = strToEncrypt.ToUpper() + "uniqueid";
            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                var hashBytes = md5.ComputeHash(Encoding.UTF8.GetBytes(strToEncrypt));
                var sb = new StringBuilder();
                for (var i = 0; i < hashBytes.Length; i++)
                    sb.Append(hashBytes[i].ToString("X2"));
                return sb.ToString();
            }
        }
    }
}
