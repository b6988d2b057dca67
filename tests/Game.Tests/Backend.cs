using System;
using System.Collections.Generic;
using GameServer;
using Host;
using Tortanix.Scripts.Configs;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    /// <summary>The backend stand-in on a free port, which the client's one address setting points at.</summary>
    public static class Backend
    {
        private static StandInServer server;
        public static readonly List<string> Log = new List<string>();

        public static StandInServer Server
        {
            get
            {
                // Started once on first access and reused after that. Port 0 lets the OS pick a
                // free port, which is read back through server.Port.
                if (server == null)
                {
                    server = StandInServer.Start(0, new GameConfig().AuthenCookieName);
                    // A lock guards the shared list in case log lines arrive on other threads.
                    server.Log += line => { lock (Log) Log.Add(line); };
                    Environment.SetEnvironmentVariable("GAME_SERVER_PORT", server.Port.ToString());
                }
                return server;
            }
        }
    }

    /// <summary>A server's generator with the next values it gives set in advance, then its own.</summary>
    public sealed class Rigged : System.Random
    {
        private readonly Queue<int> next;
        /// <summary>
        /// Queued values come first, as given and without any check against maxValue. After that,
        /// seed 1 makes the fallback values repeat from run to run. For example, Rigged(new[] { 3
        /// }) gives 3 from Next(10), then seeded values.
        /// </summary>
        public Rigged(IEnumerable<int> values) : base(1) { next = new Queue<int>(values); }
        public override int Next(int maxValue) { return next.Count > 0 ? next.Dequeue() : base.Next(maxValue); }
    }

    /// <summary>Starts the client as the host does, against the backend stand-in.</summary>
    public abstract class ClientTest : EngineTest
    {
        protected readonly Commands Player;
        protected readonly List<string> Output = new List<string>();

        protected ClientTest()
        {
            Player = new Commands(Output.Add);
            Scenes.Register();
        }

        protected static T Get<T>(string path) where T : Component
        {
            GameObject g = Commands.Find(path);
            return g == null ? null : g.GetComponent<T>();
        }

        protected static bool Until(Func<bool> condition, float seconds = 10f)
        {
            return Engine.RunUntil(condition, seconds);
        }

        /// <summary>Loads the lobby scene; review mode is set before the lobby is built.</summary>
        protected void StartLobby(int inReview = 0, int port = -1)
        {
            // A negative port selects the shared server and waits for the lobby to be built. Any
            // other port is written as given, and the wait is skipped.
            Environment.SetEnvironmentVariable("GAME_SERVER_PORT", (port >= 0 ? port : Backend.Server.Port).ToString());
            SceneManager.LoadScene(Scenes.Lobby);
            // One step lets the scene's objects come up. InReview is set before the wait, so the
            // lobby reads it when it is built.
            Engine.Step();
            GameManager.GameConfig.InReview = inReview;
            if (port < 0) Assert.True(Until(() => Commands.Find(Lobby) != null), "lobby not built");
            Engine.Step();
        }

        protected const string Lobby = "LobbyManager/UIContainer/LobbyController";
        protected const string Popups = "LobbyManager/PopupContainer";
        protected const string Message = Popups + "/PopupMessage//*611270419*/";

        protected void Login(string user, string password = "123456")
        {
            Player.Run("click LobbyManager/UIContainer/HeaderController/ObjNotLogin/BtnLogin");
            Player.Run("type " + Popups + "/PopupLogin/InputUserName " + user);
            Player.Run("type " + Popups + "/PopupLogin/InputPassword " + password);
            Player.Run("click " + Popups + "/PopupLogin/BtnLogin");
        }
    }
}
