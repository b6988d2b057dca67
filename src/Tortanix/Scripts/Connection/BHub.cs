/*
 * Wraps a SignalR hub connection: Init builds the hub URL, opens the connection, routes its events
 * into virtual handlers and registers the shared server-message callbacks. Subclasses override the
 * handlers (OnMessageServer, InitDone and the connection events) to react to traffic. The On
 * overloads wrap callbacks so each one checks the argument count and turns raw arguments into
 * typed values through JSON. IsInit and _connection are shared state: OnConnected sets the flag,
 * OnClosed and Reset clear it, and Call refuses to send unless both show a live Connected link.
 */
using BestHTTP.Cookies;
using BestHTTP.SignalR;
using BestHTTP.SignalR.Hubs;
using BestHTTP.SignalR.JsonEncoders;
using BestHTTP.SignalR.Messages;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using UnityEngine;
using Tortanix.Scripts.Models.Common;

namespace Tortanix.Scripts.Connection
{
    public class BHub : Hub
    {
        /// <summary>
        /// True only between OnConnected and the next OnClosed or Reset; Call checks it before
        /// sending.
        /// </summary>
        [HideInInspector] public bool IsInit;
        public bool IsUseSsl;

        /// <summary>
        /// Stays null until Init runs and is set back to null in OnClosed, so every use checks for
        /// null first.
        /// </summary>
        private BestHTTP.SignalR.Connection _connection;
        protected string HubName = string.Empty;
        protected string HubUrl = string.Empty;

        /// <summary>
        /// The five-argument On overload uses this nested delegate, because inside the class it
        /// matches the name and the five type parameters.
        /// </summary>
        public delegate void Action<in T1, in T2, in T3, in T4, in T5>(T1 p0, T2 p1, T3 p2, T4 p3, T5 p4);

        public BHub(string hubName) : base(hubName)
        {
        }

        /// <summary>
        /// Static, so all hubs share one encoder; On, ConvertReturn and the message handlers all
        /// turn arguments into JSON with it.
        /// </summary>
        public static IJsonEncoder DefaultEncoder = new JSonDotnetEncoder();

        public virtual void Init()
        {
        }

        /// <summary>
        /// Clears IsInit at once, so Call stops sending even before the close finishes; if Init
        /// never ran there is no connection and only the flag changes.
        /// </summary>
        public void Reset()
        {
            IsInit = false;
            _connection?.Close();
        }

        /// <summary>
        /// Does nothing before Init, because there is no connection yet.
        /// </summary>
        public void DisableReconnect()
        {
            if (_connection != null) _connection.EnableReconnect = false;
        }

        /// <summary>
        /// Must run before any Call; every call creates a new connection and attaches a new set of
        /// event lambdas.
        /// </summary>
        public void Init(string hubName, string url, Cookie cookie, BHub instanceBasicHub)
        {
            HubName = hubName;

            HubUrl = (IsUseSsl ? "https://" : "http://") + url + "/HUB_PATH";

            _connection = new BestHTTP.SignalR.Connection(new Uri(HubUrl), cookie, IsUseSsl, instanceBasicHub);

            _connection.OnConnected += connection => OnConnected();
            _connection.OnClosed += connection => OnClosed();
            _connection.OnError += (connection, error) => OnError(error);
            _connection.OnReconnecting += connection => OnReconnecting();
            _connection.OnReconnected += connection => OnReconnected();
            _connection.OnStateChanged += (connection, oldState, newState) => OnStateChanged(oldState, newState);
            _connection.OnNonHubMessage += (connection, data) => OnNonHubMessage(data);
            _connection.Open();

            // The common handlers are added after Open is called.
            OnCommonHubMessage();
        }

        /// <summary>
        /// Adds two handlers for "OnMessageServer", one with a payload and type and one with only a
        /// payload. Each wrapper checks the argument count, so a message logs an error in any
        /// wrapper whose count does not match it.
        /// </summary>
        public void OnCommonHubMessage()
        {
            On<JToken, int>("OnMessageServer", (items, type) => OnMessageServer(items, type));
            On<JToken>("OnMessageServer", a => OnMessageServer(a));
            On<JToken, int>("OnMessageToOne", (a, b) => OnMessageToOne(a, b));
        }

        /// <summary>
        /// Subclasses override this to handle a server message once it has been converted to
        /// MessageObj. The one-argument path does not pass a type, so it gets 3.
        /// </summary>
        public virtual void OnMessageServer(MessageObj items, int type = 3)
        {
        }

        public virtual void InitDone()
        {
        }

        public virtual void OnNonHubMessage(object data)
        {
            Debug.Log("OnNonHubMessage: " + data);
        }

        public virtual void OnStateChanged(ConnectionStates oldState, ConnectionStates newState)
        {
            Debug.Log(string.Format(Name + "OnStateChanged: {0}, {1}", oldState, newState));
        }

        /// <summary>
        ///     Event Đã Connect Lại
        /// </summary>
        public virtual void OnReconnected()
        {
            Debug.Log(Name + "OnReconnected");
        }

        /// <summary>
        ///     Event Mất Kết Nối và Bắt Đầu Kết Nối Lại
        /// </summary>
        public virtual void OnReconnecting()
        {
            Debug.Log(Name + "OnReconnecting");
        }

        public virtual void OnError(string error)
        {
            Debug.LogError(error);
        }

        /// <summary>
        ///     Event Ngắt Kết Nối
        /// </summary>
        public virtual void OnClosed()
        {
            // Once _connection is null, Call refuses to send until Init builds a new connection.
            IsInit = false;
            _connection = null;

            Debug.Log(this + Name + "OnClosed");
        }

        /// <summary>
        ///     Event Kết Nối Thành Công
        /// </summary>
        public virtual void OnConnected()
        {
            Debug.Log(this + Name + "OnConnected");
            // IsInit is set before InitDone runs, so a subclass can use Call inside InitDone.
            IsInit = true;
            InitDone();
        }

        /// <summary>
        /// Accepts only messages with no arguments. If arguments are present, or the callback
        /// throws, the error is logged and nothing is rethrown.
        /// </summary>
        public void On(string name, Action callback)
        {
            On(name, (hub, msg) =>
            {
                try
                {
                    // A count mismatch is signalled with ArgumentNullException, so the first catch
                    // logs the fixed message and the general catch handles only callback or
                    // conversion failures.
                    if (msg.Arguments.Length != 0) throw new ArgumentNullException(name);
                    callback();
                }
                catch (ArgumentNullException)
                {
                    Debug.LogError(name + " must have 1-2 params as data");
                }
                catch (Exception ex)
                {
                    Debug.LogError(string.Format("{0}: {1}\n{2}", name, ex.Message, ex.StackTrace));
                }
            });
        }

        /// <summary>
        /// The single argument is encoded back to JSON and then read as T. For example, a JSON
        /// number 5 becomes 5 when T is int.
        /// </summary>
        public void On<T>(string name, Action<T> callback)
        {
            On(name, (hub, msg) =>
            {
                try
                {
                    if (msg.Arguments.Length != 1)
                        throw new ArgumentNullException(name);
                    callback(JsonConvert.DeserializeObject<T>(DefaultEncoder.Encode(msg.Arguments[0])));
                }
                catch (ArgumentNullException)
                {
                    Debug.LogError(name + " must have 1-2 params as data");
                }
                catch (Exception ex)
                {
                    Debug.LogError(string.Format("{0}: {1}\n{2}", name, ex.Message, ex.StackTrace));
                }
            });
        }

        /// <summary>
        /// Works like the one-argument form, but the message must have exactly two arguments, which
        /// are converted in order to T1 and T2.
        /// </summary>
        public void On<T1, T2>(string name, Action<T1, T2> callback)
        {
            On(name, (hub, msg) =>
            {
                try
                {
                    if (msg.Arguments.Length != 2)
                        throw new ArgumentNullException(name);
                    callback(JsonConvert.DeserializeObject<T1>(DefaultEncoder.Encode(msg.Arguments[0])),
                        JsonConvert.DeserializeObject<T2>(DefaultEncoder.Encode(msg.Arguments[1])));
                }
                catch (ArgumentNullException)
                {
                    Debug.LogError(name + " must have 1-2 params as data");
                }
                catch (Exception ex)
                {
                    Debug.LogError(string.Format("{0}: {1}\n{2}", name, ex.Message, ex.StackTrace));
                }
            });
        }

        /// <summary>
        /// Requires exactly three arguments, each converted to its own type in order.
        /// </summary>
        public void On<T1, T2, T3>(string name, Action<T1, T2, T3> callback)
        {
            On(name, (hub, msg) =>
            {
                try
                {
                    if (msg.Arguments.Length != 3)
                        throw new ArgumentNullException(name);
                    callback(JsonConvert.DeserializeObject<T1>(DefaultEncoder.Encode(msg.Arguments[0])),
                        JsonConvert.DeserializeObject<T2>(DefaultEncoder.Encode(msg.Arguments[1])),
                        JsonConvert.DeserializeObject<T3>(DefaultEncoder.Encode(msg.Arguments[2])));
                }
                catch (ArgumentNullException)
                {
                    Debug.LogError(name + " must have 1-2 params as data");
                }
                catch (Exception ex)
                {
                    Debug.LogError(string.Format("{0}: {1}\n{2}", name, ex.Message, ex.StackTrace));
                }
            });
        }

        /// <summary>
        /// Requires exactly four arguments, each converted to its own type in order.
        /// </summary>
        public void On<T1, T2, T3, T4>(string name, Action<T1, T2, T3, T4> callback)
        {
            On(name, (hub, msg) =>
            {
                try
                {
                    if (msg.Arguments.Length != 4)
                        throw new ArgumentNullException(name);
                    callback(JsonConvert.DeserializeObject<T1>(DefaultEncoder.Encode(msg.Arguments[0])),
                        JsonConvert.DeserializeObject<T2>(DefaultEncoder.Encode(msg.Arguments[1])),
                        JsonConvert.DeserializeObject<T3>(DefaultEncoder.Encode(msg.Arguments[2])),
                        JsonConvert.DeserializeObject<T4>(DefaultEncoder.Encode(msg.Arguments[3])));
                }
                catch (ArgumentNullException)
                {
                    Debug.LogError(name + " must have 1-2 params as data");
                }
                catch (Exception ex)
                {
                    Debug.LogError(string.Format("{0}: {1}\n{2}", name, ex.Message, ex.StackTrace));
                }
            });
        }

        /// <summary>
        /// Requires exactly five arguments and uses the nested five-parameter delegate.
        /// </summary>
        public void On<T1, T2, T3, T4, T5>(string name, Action<T1, T2, T3, T4, T5> callback)
        {
            On(name, (hub, msg) =>
            {
                try
                {
                    if (msg.Arguments.Length != 5)
                        throw new ArgumentNullException(name);
                    callback(JsonConvert.DeserializeObject<T1>(DefaultEncoder.Encode(msg.Arguments[0])),
                        JsonConvert.DeserializeObject<T2>(DefaultEncoder.Encode(msg.Arguments[1])),
                        JsonConvert.DeserializeObject<T3>(DefaultEncoder.Encode(msg.Arguments[2])),
                        JsonConvert.DeserializeObject<T4>(DefaultEncoder.Encode(msg.Arguments[3])),
                        JsonConvert.DeserializeObject<T5>(DefaultEncoder.Encode(msg.Arguments[4])));
                }
                catch (ArgumentNullException)
                {
                    Debug.LogError(name + " must have 1-2 params as data");
                }
                catch (Exception ex)
                {
                    Debug.LogError(string.Format("{0}: {1}\n{2}", name, ex.Message, ex.StackTrace));
                }
            });
        }

        /// <summary>
        /// If the hub is not initialised, not connected or has no connection, this only logs, and
        /// neither callback is called. The caller gets no failure notice.
        /// </summary>
        public void Call(string method, OnMethodResultDelegate onSuccess, params object[] args)
        {
            if (!IsInit || _connection == null || _connection.State != ConnectionStates.Connected)
            {
                Debug.LogError(Name + " is not init");
                return;
            }
            // Passes null for the failure and progress callbacks, so a failed call reaches no
            // caller code.
            base.Call(method, onSuccess, null, null, args);
        }

        /// <summary>
        /// Same guard as the overload above, but it passes onFail through to the base Call.
        /// </summary>
        public void Call(string method, OnMethodResultDelegate onSuccess, OnMethodFailedDelegate onFail,
            params object[] args)
        {
            if (!IsInit || _connection == null || _connection.State != ConnectionStates.Connected)
            {
                Debug.LogError(Name + " is not init");
                return;
            }
            base.Call(method, onSuccess, onFail, null, args);
        }

        /// <summary>
        /// A null result gives default(T), for example 0 for int or null for a class. Any other
        /// value is encoded to JSON and read back as T.
        /// </summary>
        public T ConvertReturn<T>(object data)
        {
            return data == null ? default(T) : JsonConvert.DeserializeObject<T>(DefaultEncoder.Encode(data));
        }

        /// <summary>
        /// A null payload is dropped without calling the subclass.
        /// </summary>
        private void OnMessageServer(JToken payload, int type)
        {
            if (payload == null)
                return;
            // A plain string payload cannot be read as MessageObj, so it is wrapped as new
            // MessageObj(9999, null, text). Any other token is converted directly.
            var items = payload.Type != JTokenType.String
                ? payload.ToObject<MessageObj>()
                : new MessageObj(9999, null, payload.ToObject<string>());
            OnMessageServer(items, type);
        }

        /// <summary>
        /// Same conversion as the two-argument form, but the virtual handler then gets its default
        /// type.
        /// </summary>
        private void OnMessageServer(JToken payload)
        {
            if (payload == null)
                return;
            var items = payload.Type != JTokenType.String
                ? payload.ToObject<MessageObj>()
                : new MessageObj(9999, null, payload.ToObject<string>());
            OnMessageServer(items);
        }

        /// <summary>
        /// Private messages use the same conversion and go to the same virtual OnMessageServer with
        /// the given type.
        /// </summary>
        private void OnMessageToOne(JToken payload, int type)
        {
            if (payload == null)
                return;
            var items = payload.Type != JTokenType.String
                ? payload.ToObject<MessageObj>()
                : new MessageObj(9999, null, payload.ToObject<string>());
            OnMessageServer(items, type);
        }
    }
}
