// Replacement for BestHTTP's SignalR client: Connection, Hub and the messages keep the shape that
// the hubs call and hand on to Microsoft.AspNet.SignalR.Client over long polling. The session
// cookie goes with every request. Every callback (state, connected, closed, errors, pushes, call
// results) runs on Engine's frame loop. Hub is a MonoBehaviour, as the hubs start coroutines.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BestHTTP.SignalR.Hubs;
using BestHTTP.SignalR.Messages;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Client = Microsoft.AspNet.SignalR.Client;

namespace BestHTTP.SignalR
{
    public enum ConnectionStates { Initial = 0, Connecting = 1, Connected = 2, Reconnecting = 3, Closed = 4 }

    public delegate void OnConnectedDelegate(Connection connection);
    public delegate void OnClosedDelegate(Connection connection);
    public delegate void OnErrorDelegate(Connection connection, string error);
    public delegate void OnStateChanged(Connection connection, ConnectionStates oldState, ConnectionStates newState);
    public delegate void OnNonHubMessageDelegate(Connection connection, object data);

    /// <summary>One SignalR connection to a hub address, carrying one hub.</summary>
    public sealed class Connection
    {
        private readonly Client.HubConnection client;
        private readonly Client.IHubProxy proxy;
        private readonly Hub hub;
        private bool closedRaised;
        private volatile bool starting;

        public Connection(Uri serverUri, Cookies.Cookie cookie, bool useSsl, Hub hub)
        {
            this.hub = hub;
            client = new Client.HubConnection(serverUri.ToString(), false);
            if (cookie != null && !string.IsNullOrEmpty(cookie.Name))
            {
                client.CookieContainer = new System.Net.CookieContainer();
                client.CookieContainer.Add(serverUri, new System.Net.Cookie(cookie.Name, cookie.Value ?? string.Empty, "/"));
            }
            proxy = client.CreateHubProxy(hub.Name);
            hub.Connection = this;

            client.StateChanged += change => Engine.Post(() => SetState(Map(change.NewState)));
            client.Error += ex => Engine.Post(() => OnError?.Invoke(this, ex.Message));
            client.Reconnecting += () =>
            {
                if (!EnableReconnect) Task.Run(() => client.Stop());
                else Engine.Post(() => OnReconnecting?.Invoke(this));
            };
            client.Reconnected += () => Engine.Post(() => OnReconnected?.Invoke(this));
            // While the start runs, its failure reports the error and then the close.
            client.Closed += () => { if (!starting) Engine.Post(RaiseClosed); };
            client.Received += Received;
        }

        public ConnectionStates State { get; private set; }
        /// <summary>When false, a lost connection is closed instead of reconnected.</summary>
        public bool EnableReconnect { get; set; } = true;

        public event OnConnectedDelegate OnConnected;
        public event OnClosedDelegate OnClosed;
        public event OnErrorDelegate OnError;
        public event OnConnectedDelegate OnReconnecting;
        public event OnConnectedDelegate OnReconnected;
        public event OnStateChanged OnStateChanged;
        public event OnNonHubMessageDelegate OnNonHubMessage;

        public void Open()
        {
            SetState(ConnectionStates.Connecting);
            starting = true;
            Task.Run(async () =>
            {
                try
                {
                    await client.Start(new Client.Transports.LongPollingTransport());
                    starting = false;
                    Engine.Post(() =>
                    {
                        SetState(ConnectionStates.Connected);
                        OnConnected?.Invoke(this);
                    });
                }
                catch (Exception ex)
                {
                    starting = false;
                    string error = (ex is AggregateException a ? a.InnerException ?? ex : ex).Message;
                    Engine.Post(() =>
                    {
                        OnError?.Invoke(this, error);
                        RaiseClosed();
                    });
                }
            });
        }

        public void Close()
        {
            Task.Run(() => client.Stop());
        }

        internal void Call(string method, OnMethodResultDelegate onResult, OnMethodFailedDelegate onFailed, object[] args)
        {
            var message = new ClientMessage();
            Task<JToken> call;
            try { call = proxy.Invoke<JToken>(method, args ?? new object[0]); }
            catch (Exception ex) { call = Task.FromException<JToken>(ex); }
            call.ContinueWith(t => Engine.Post(() =>
            {
                if (t.Status == TaskStatus.RanToCompletion)
                {
                    onResult?.Invoke(hub, message, new ResultMessage { ReturnValue = Plain(t.Result) });
                    return;
                }
                Exception ex = t.Exception?.InnerException ?? new TaskCanceledException();
                if (onFailed != null) onFailed(hub, message, new FailureMessage());
                else Debug.LogWarning(hub.Name + "." + method + " failed: " + ex.Message);
            }));
        }

        /// <summary>A message from the wire: a hub's client-method call goes to the hub, anything else is a non-hub message.</summary>
        private void Received(string data)
        {
            JToken message;
            try
            {
                // Strings stay as sent; a date-like string is not turned into a DateTime.
                using (var reader = new Newtonsoft.Json.JsonTextReader(new System.IO.StringReader(data)) { DateParseHandling = Newtonsoft.Json.DateParseHandling.None })
                    message = JToken.ReadFrom(reader);
            }
            catch (Exception) { message = null; }
            if (message is JObject o && o["H"] != null && o["M"] != null)
            {
                if (!string.Equals((string)o["H"], hub.Name, StringComparison.OrdinalIgnoreCase)) return;
                var call = new MethodCallMessage
                {
                    Arguments = (o["A"] as JArray ?? new JArray()).Select(Plain).ToArray(),
                };
                string method = (string)o["M"];
                Engine.Post(() =>
                {
                    // A destroyed hub takes no more messages, and its connection ends.
                    if (hub == null) { Close(); return; }
                    hub.Dispatch(method, call);
                });
                return;
            }
            if (message is JObject r && (r["I"] != null || r["R"] != null || r["E"] != null)) return;
            Engine.Post(() => OnNonHubMessage?.Invoke(this, data));
        }

        private void SetState(ConnectionStates state)
        {
            if (State == state) return;
            ConnectionStates old = State;
            State = state;
            OnStateChanged?.Invoke(this, old, state);
        }

        private void RaiseClosed()
        {
            SetState(ConnectionStates.Closed);
            if (closedRaised) return;
            closedRaised = true;
            if (hub.Connection == this) hub.Connection = null;
            OnClosed?.Invoke(this);
        }

        private static ConnectionStates Map(Client.ConnectionState state)
        {
            switch (state)
            {
                case Client.ConnectionState.Connecting: return ConnectionStates.Connecting;
                case Client.ConnectionState.Reconnecting: return ConnectionStates.Reconnecting;
                case Client.ConnectionState.Connected: return ConnectionStates.Connected;
                default: return ConnectionStates.Closed;
            }
        }

        /// <summary>A JSON null stands as null; any other value stays a JToken.</summary>
        private static object Plain(JToken token)
        {
            return token == null || token.Type == JTokenType.Null || token.Type == JTokenType.Undefined ? null : token;
        }
    }
}

namespace BestHTTP.SignalR.Hubs
{
    public delegate void OnMethodCallCallbackDelegate(Hub hub, MethodCallMessage methodCall);
    public delegate void OnMethodResultDelegate(Hub hub, ClientMessage originalMessage, ResultMessage result);
    public delegate void OnMethodFailedDelegate(Hub hub, ClientMessage originalMessage, FailureMessage error);
    /// <summary>Progress reports; the code passes none, so none are made.</summary>
    public delegate void OnMethodProgressDelegate(Hub hub, ClientMessage originalMessage);

    /// <summary>A hub on a connection: client methods that the server calls, and calls to the server.</summary>
    public class Hub : MonoBehaviour
    {
        private readonly Dictionary<string, List<OnMethodCallCallbackDelegate>> methods =
            new Dictionary<string, List<OnMethodCallCallbackDelegate>>(StringComparer.OrdinalIgnoreCase);

        public Hub(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public Connection Connection { get; internal set; }

        /// <summary>A destroyed hub's connection ends with it.</summary>
        private void OnDestroy()
        {
            if (Connection != null) Connection.Close();
        }

        /// <summary>Adds a callback for a client method. Every callback added for the name runs, except
        /// that one made by the same code (the same method) replaces its earlier copy, so registering
        /// again after a new connection does not run a handler twice.</summary>
        public void On(string method, OnMethodCallCallbackDelegate callback)
        {
            if (!methods.TryGetValue(method, out List<OnMethodCallCallbackDelegate> list)) methods[method] = list = new List<OnMethodCallCallbackDelegate>();
            list.RemoveAll(c => c.Method == callback.Method);
            list.Add(callback);
        }

        /// <summary>Calls a server method; the result or the failure comes back on the frame loop.</summary>
        public void Call(string method, OnMethodResultDelegate onResult, OnMethodFailedDelegate onResultError, OnMethodProgressDelegate onProgress, params object[] args)
        {
            Connection connection = Connection;
            if (connection == null)
            {
                Debug.LogWarning(Name + "." + method + ": no connection");
                return;
            }
            connection.Call(method, onResult, onResultError, args);
        }

        internal void Dispatch(string method, MethodCallMessage call)
        {
            if (!methods.TryGetValue(method, out List<OnMethodCallCallbackDelegate> list)) return;
            foreach (OnMethodCallCallbackDelegate callback in list.ToList()) callback(this, call);
        }
    }
}

namespace BestHTTP.SignalR.Messages
{
    /// <summary>The call that a result or failure answers.</summary>
    public sealed class ClientMessage
    {
    }

    public sealed class ResultMessage
    {
        /// <summary>The returned value as a JToken, or null.</summary>
        public object ReturnValue { get; internal set; }
    }

    public sealed class FailureMessage
    {
    }

    /// <summary>A client method called by the server.</summary>
    public sealed class MethodCallMessage
    {
        /// <summary>Each argument as a JToken, or null.</summary>
        public object[] Arguments { get; internal set; }
    }
}
