// Replacement for the Photon client library (ExitGames.Client.Photon), which no registry serves.
// A PhotonPeer carries each operation, a byte code with a Dictionary<byte, object>, to the backend
// stand-in over a loopback WebSocket, and hands each reply back on Engine's frame loop as an
// OperationResponse. Operations go out as JSON {"c": code, "p": {key: value}}; replies come in as
// {"c": code, "p": {key: [tag, value]}}, where the tag names the value's type ("i" int, "l" long,
// "f" float, "o" bool, "s" string, "b" byte, "d" double; "[]" after it for an array), so that the
// code's casts such as (long)response[2] or (string[])response[1] hold as they do over Photon.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace ExitGames.Client.Photon
{
    /// <summary>Photon's Hashtable: a dictionary of objects by object.</summary>
    public class Hashtable : Dictionary<object, object> { }

    public enum ConnectionProtocol { WebSocket = 4 }

    public enum StatusCode { Connect = 1024, Disconnect = 1025, ExceptionOnConnect = 1023 }

    public enum PeerStateValue : byte { Disconnected = 0, Connecting = 1, Connected = 3 }

    /// <summary>What the peer calls back, always on the frame loop.</summary>
    public interface IPhotonPeerListener
    {
        void OnOperationResponse(OperationResponse operationResponse);
        void OnStatusChanged(StatusCode statusCode);
    }

    /// <summary>A reply: the operation's code and its parameters by key.</summary>
    public class OperationResponse
    {
        public byte OperationCode;
        public Dictionary<byte, object> Parameters = new Dictionary<byte, object>();

        /// <summary>The parameter under the key, or null when the reply has none.</summary>
        public object this[byte parameterCode]
        {
            get
            {
                object value;
                return Parameters.TryGetValue(parameterCode, out value) ? value : null;
            }
            set { Parameters[parameterCode] = value; }
        }
    }

    /// <summary>One connection to the server. Operations sent before it is connected are dropped, as Photon drops them.</summary>
    public class PhotonPeer
    {
        private readonly IPhotonPeerListener listener;
        private ClientWebSocket socket;
        private BlockingCollection<string> outgoing;
        private CancellationTokenSource stop;

        public PhotonPeer(IPhotonPeerListener listener, ConnectionProtocol protocolType)
        {
            this.listener = listener;
        }

        public PeerStateValue PeerState { get; private set; }

        /// <summary>Connects to serverAddress/applicationName (a ws:// address); OnStatusChanged tells how it went.</summary>
        public bool Connect(string serverAddress, string applicationName)
        {
            if (PeerState != PeerStateValue.Disconnected) return false;
            PeerState = PeerStateValue.Connecting;
            var ws = new ClientWebSocket();
            var cancel = new CancellationTokenSource();
            var queue = new BlockingCollection<string>();
            socket = ws;
            stop = cancel;
            outgoing = queue;
            var uri = new Uri(serverAddress.TrimEnd('/') + "/" + applicationName);
            Task.Run(async () =>
            {
                try
                {
                    await ws.ConnectAsync(uri, cancel.Token);
                }
                catch (Exception)
                {
                    Engine.Post(() =>
                    {
                        if (socket != ws) return;
                        PeerState = PeerStateValue.Disconnected;
                        listener.OnStatusChanged(StatusCode.ExceptionOnConnect);
                    });
                    return;
                }
                Engine.Post(() =>
                {
                    if (socket != ws) return;
                    PeerState = PeerStateValue.Connected;
                    listener.OnStatusChanged(StatusCode.Connect);
                });
                Task sending = Task.Run(() => Send(ws, queue, cancel.Token));
                await Receive(ws, cancel.Token);
                queue.CompleteAdding();
                Engine.Post(() =>
                {
                    if (socket != ws) return;
                    socket = null;
                    PeerState = PeerStateValue.Disconnected;
                    listener.OnStatusChanged(StatusCode.Disconnect);
                });
            });
            return true;
        }

        /// <summary>Closes the connection; a disconnect asked for is not reported back, only one that happens.</summary>
        public void Disconnect()
        {
            if (socket == null) return;
            ClientWebSocket ws = socket;
            socket = null;
            PeerState = PeerStateValue.Disconnected;
            outgoing.CompleteAdding();
            stop.Cancel();
            ws.Abort();
        }

        /// <summary>Sends one operation; false when the peer is not connected.</summary>
        public bool OpCustom(byte customOpCode, Dictionary<byte, object> customOpParameters, bool sendReliable)
        {
            if (PeerState != PeerStateValue.Connected) return false;
            var p = new JObject();
            if (customOpParameters != null)
                foreach (KeyValuePair<byte, object> pair in customOpParameters)
                    p[pair.Key.ToString()] = pair.Value == null ? JValue.CreateNull() : JToken.FromObject(pair.Value);
            try
            {
                outgoing.Add(new JObject { ["c"] = customOpCode, ["p"] = p }.ToString(Formatting.None));
            }
            catch (InvalidOperationException)
            {
                return false;
            }
            return true;
        }

        private static async Task Send(ClientWebSocket ws, BlockingCollection<string> queue, CancellationToken token)
        {
            try
            {
                foreach (string message in queue.GetConsumingEnumerable(token))
                    await ws.SendAsync(new ArraySegment<byte>(Encoding.UTF8.GetBytes(message)), WebSocketMessageType.Text, true, token);
            }
            catch (Exception)
            {
            }
        }

        private async Task Receive(ClientWebSocket ws, CancellationToken token)
        {
            var buffer = new byte[16384];
            var message = new List<byte>();
            try
            {
                while (ws.State == WebSocketState.Open)
                {
                    WebSocketReceiveResult result = await ws.ReceiveAsync(new ArraySegment<byte>(buffer), token);
                    if (result.MessageType == WebSocketMessageType.Close) break;
                    message.AddRange(buffer.Take(result.Count));
                    if (!result.EndOfMessage) continue;
                    OperationResponse response = Decode(Encoding.UTF8.GetString(message.ToArray()));
                    message.Clear();
                    Engine.Post(() =>
                    {
                        if (socket == ws) listener.OnOperationResponse(response);
                    });
                }
            }
            catch (Exception)
            {
            }
        }

        private static OperationResponse Decode(string text)
        {
            JObject o = JObject.Parse(text);
            var response = new OperationResponse { OperationCode = (byte)o["c"] };
            foreach (JProperty p in ((JObject)o["p"]).Properties())
                response.Parameters[byte.Parse(p.Name)] = Value((JArray)p.Value);
            return response;
        }

        private static object Value(JArray tagged)
        {
            string tag = (string)tagged[0];
            JToken v = tagged[1];
            if (tag.EndsWith("[]"))
            {
                Type element = ElementType(tag.Substring(0, tag.Length - 2));
                var items = (JArray)v;
                Array array = Array.CreateInstance(element, items.Count);
                for (int i = 0; i < items.Count; i++) array.SetValue(items[i].ToObject(element), i);
                return array;
            }
            return v.Type == JTokenType.Null ? null : v.ToObject(ElementType(tag));
        }

        private static Type ElementType(string tag)
        {
            switch (tag)
            {
                case "b": return typeof(byte);
                case "o": return typeof(bool);
                case "i": return typeof(int);
                case "l": return typeof(long);
                case "f": return typeof(float);
                case "d": return typeof(double);
                default: return typeof(string);
            }
        }
    }
}
