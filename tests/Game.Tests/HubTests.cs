using System.Collections.Generic;
using System.Linq;
using BestHTTP.Cookies;
using GameServer;
using Tortanix.Scripts.Connection;
using Tortanix.Scripts.Models.Common;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>BHub against the backend stand-in's SignalR side, over a hub that the tests register.</summary>
    public class HubTests : EngineTest
    {
        public class TestHub : BHub
        {
            public bool Connected, Closed;
            public readonly List<string> Notices = new List<string>();

            public TestHub() : base("testHub") { }

            public override void OnConnected() { base.OnConnected(); Connected = true; }
            public override void OnClosed() { base.OnClosed(); Closed = true; }
            public override void OnMessageServer(MessageObj items, int type = 3) { Notices.Add(items.Content + "/" + type); }
        }

        private readonly List<string> log = new List<string>();
        private readonly ServerHub server;
        private TestHub hub;

        public HubTests()
        {
            Debug.Sink = line => { lock (log) log.Add(line); };
            server = Backend.Server.Hubs.Hub("testHub")
                .Handle("Add", call => call.Arg<int>(0) + call.Arg<int>(1))
                .Handle("Me", call => call.Account?.Username)
                .Handle("Id", call => call.ConnectionId)
                .Handle("Join", call => { call.Hub.AddToGroup(call.ConnectionId, call.Arg<string>(0)); return true; })
                .Handle("Fail", call => throw new System.InvalidOperationException("no"));
        }

        public override void Dispose()
        {
            hub?.Reset();
            Debug.Sink = s => { };
            base.Dispose();
        }

        private TestHub Connect(string user = "demo")
        {
            StandInServer s = Backend.Server;
            var cookie = new Cookie(s.CookieName, s.Bank.OpenSession(s.Bank.Find(user)));
            hub = new GameObject("hub").AddComponent<TestHub>();
            hub.Init("testHub", "localhost:" + s.Port + "/MiniGameHubUrl", cookie, hub);
            Assert.True(Engine.RunUntil(() => hub.Connected), "not connected");
            return hub;
        }

        [Fact]
        public void CallReturnsTheValueAndKnowsTheAccount()
        {
            TestHub h = Connect();
            int sum = 0;
            string me = null;
            bool failed = false;
            h.Call("Add", (x, m, r) => sum = h.ConvertReturn<int>(r.ReturnValue), 2, 40);
            h.Call("me", (x, m, r) => me = h.ConvertReturn<string>(r.ReturnValue));
            h.Call("Fail", (x, m, r) => { }, (x, m, e) => failed = true);
            Assert.True(Engine.RunUntil(() => sum != 0 && me != null && failed));
            Assert.Equal(42, sum);
            Assert.Equal("demo", me);
        }

        [Fact]
        public void PushesReachOnWithTheRightArgumentCount()
        {
            TestHub h = Connect();
            var got = new List<string>();
            h.On<string>("Pong", got.Add);
            bool joined = false;
            h.Call("Join", (x, m, r) => joined = true, "room");
            Assert.True(Engine.RunUntil(() => joined));

            server.SendToGroup("room", "Pong", "to the group");
            server.SendToAll("Pong", "two", 2);
            server.MessageServer("notice");
            Assert.True(Engine.RunUntil(() => got.Count == 1 && h.Notices.Count == 1
                && log.Any(l => l.StartsWith("ERROR Pong must have"))));
            Engine.Run(0.2f);
            Assert.Equal(new[] { "to the group" }, got);
            Assert.Equal(new[] { "notice/3" }, h.Notices);
        }

        [Fact]
        public void ADroppedConnectionReachesOnClosed()
        {
            TestHub h = Connect();
            string id = null;
            h.Call("Id", (x, m, r) => id = h.ConvertReturn<string>(r.ReturnValue));
            Assert.True(Engine.RunUntil(() => id != null));
            Backend.Server.Hubs.Drop(id);
            Assert.True(Engine.RunUntil(() => h.Closed, 30), "not closed");
            Assert.False(h.IsInit);
            Assert.Null(Backend.Server.Hubs.Client(id));
        }
    }
}
