// Replacement for BestHTTP's HTTP client: HTTPRequest does real HTTP through System.Net.Http and
// calls back on Engine's frame loop. A request is an IEnumerator, so a coroutine can wait on it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using BestHTTP.Cookies;
using UnityEngine;

namespace BestHTTP
{
    /// <summary>
    /// Only Get and Post exist in this stub, whereas BestHTTP's enum also has Head, Put, Delete,
    /// Patch and other verbs, so code that names those does not compile against it.
    /// </summary>
    public enum HTTPMethods { Get = 0, Post = 2 }

    /// <summary>
    /// BestHTTP also has the Queued, Aborted and ConnectionTimedOut states, but no request enters
    /// them here, and any cancellation, including the shared client's own 30-second limit, ends as
    /// TimedOut.
    /// </summary>
    public enum HTTPRequestStates { Initial = 0, Processing = 2, Finished = 3, Error = 4, TimedOut = 7 }

    public delegate void OnRequestFinishedDelegate(HTTPRequest originalRequest);

    public class HTTPResponse
    {
        public int StatusCode { get; internal set; }
        public byte[] Data { get; internal set; }
        public string DataAsText { get { return Data == null ? null : Encoding.UTF8.GetString(Data); } }
        public List<Cookie> Cookies { get; internal set; }
    }

    public class HTTPRequest : IEnumerator
    {
        private static readonly HttpClient Client = new HttpClient(new HttpClientHandler { UseCookies = false, AllowAutoRedirect = true }) { Timeout = TimeSpan.FromSeconds(30) };

        private readonly List<KeyValuePair<string, string>> headers = new List<KeyValuePair<string, string>>();
        private readonly OnRequestFinishedDelegate callback;

        public HTTPRequest(Uri uri, HTTPMethods methodType, OnRequestFinishedDelegate callback)
        {
            Uri = uri;
            MethodType = methodType;
            this.callback = callback;
        }

        public Uri Uri { get; private set; }
        public HTTPMethods MethodType { get; set; }
        public byte[] RawData { get; set; }
        /// <summary>
        /// Stored but ignored in this stub: every request uses HttpClient's own TLS, while BestHTTP
        /// switches to its alternate TLS handler when this is true.
        /// </summary>
        public bool UseAlternateSSL { get; set; }
        public List<Cookie> Cookies { get; set; } = new List<Cookie>();
        public HTTPRequestStates State { get; private set; }
        public HTTPResponse Response { get; private set; }
        public TimeSpan Timeout { get; set; } = TimeSpan.FromSeconds(30);

        public void AddHeader(string name, string value) { headers.Add(new KeyValuePair<string, string>(name, value)); }

        public HTTPRequest Send()
        {
            State = HTTPRequestStates.Processing;
            Task.Run(Run);
            return this;
        }

        private async Task Run()
        {
            HTTPResponse response = null;
            Exception error = null;
            try
            {
                var message = new HttpRequestMessage(new HttpMethod(MethodType.ToString().ToUpperInvariant()), Uri);
                foreach (var h in headers) message.Headers.TryAddWithoutValidation(h.Key, h.Value);
                if (Cookies.Count > 0)
                    message.Headers.TryAddWithoutValidation("Cookie", string.Join("; ", Cookies.Select(c => c.Name + "=" + c.Value)));
                if (RawData != null)
                {
                    message.Content = new ByteArrayContent(RawData);
                    message.Content.Headers.TryAddWithoutValidation("Content-Type", "application/json; charset=utf-8");
                }
                using (var cts = new System.Threading.CancellationTokenSource(Timeout))
                using (HttpResponseMessage reply = await Client.SendAsync(message, cts.Token))
                {
                    response = new HTTPResponse
                    {
                        StatusCode = (int)reply.StatusCode,
                        Data = await reply.Content.ReadAsByteArrayAsync(),
                        Cookies = reply.Headers.TryGetValues("Set-Cookie", out IEnumerable<string> set)
                            ? set.Select(s => Cookie.Parse(s, Uri)).Where(c => c != null).ToList()
                            : null,
                    };
                }
            }
            catch (Exception ex)
            {
                error = ex;
            }
            Engine.Post(() =>
            {
                Response = response;
                State = error == null ? HTTPRequestStates.Finished : error is OperationCanceledException ? HTTPRequestStates.TimedOut : HTTPRequestStates.Error;
                callback?.Invoke(this);
            });
        }

        public object Current { get { return null; } }
        public bool MoveNext() { return State < HTTPRequestStates.Finished; }
        public void Reset() { }
    }
}

namespace BestHTTP.Cookies
{
    public class Cookie
    {
        public Cookie(string name, string value) : this(name, value, "/", string.Empty) { }
        public Cookie(string name, string value, string path, string domain)
        {
            Name = name;
            Value = value;
            Path = path;
            Domain = domain;
        }

        public string Name { get; set; }
        public string Value { get; set; }
        public string Path { get; set; }
        public string Domain { get; set; }

        /// <summary>Reads one Set-Cookie header value: name=value, then attributes.</summary>
        internal static Cookie Parse(string header, Uri uri)
        {
            string[] parts = header.Split(';');
            int eq = parts[0].IndexOf('=');
            if (eq <= 0) return null;
            var cookie = new Cookie(parts[0].Substring(0, eq).Trim(), parts[0].Substring(eq + 1).Trim(), "/", uri.Host);
            foreach (string attr in parts.Skip(1))
            {
                string[] kv = attr.Split(new[] { '=' }, 2);
                string key = kv[0].Trim().ToLowerInvariant();
                if (key == "path" && kv.Length == 2) cookie.Path = kv[1].Trim();
                else if (key == "domain" && kv.Length == 2) cookie.Domain = kv[1].Trim();
            }
            return cookie;
        }
    }
}

namespace BestHTTP.SignalR.JsonEncoders
{
    public interface IJsonEncoder
    {
        string Encode(object obj);
    }

    /// <summary>Encodes with Newtonsoft.Json.</summary>
    public sealed class JSonDotnetEncoder : IJsonEncoder
    {
        public string Encode(object obj) { return Newtonsoft.Json.JsonConvert.SerializeObject(obj); }
    }
}
