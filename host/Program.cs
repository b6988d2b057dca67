// The start. Unity runs the scripts, so the host does Unity's part and no more: it starts the
// backend stand-in, builds the first scene, steps frames and reads the player's typed commands.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using GameServer;
using Tortanix.Scripts.Configs;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Host
{
    public static class Program
    {
        /// <summary>
        /// The port comes from GAME_SERVER_PORT and falls back to 5080. int.Parse throws on a
        /// non-numeric value before anything starts.
        /// </summary>
        public static int Main(string[] args)
        {
            int port = int.Parse(Environment.GetEnvironmentVariable("GAME_SERVER_PORT") ?? "5080");
            bool verbose = Environment.GetEnvironmentVariable("HOST_LOG") == "1";
            StandInServer server = StandInServer.Start(port, new GameConfig().AuthenCookieName);
            server.Log += line => Console.WriteLine("[server] " + line);
            Console.WriteLine("[host] backend stand-in on 127.0.0.1:" + server.Port);

            // Only lines that begin with EXCEPTION are printed, unless HOST_LOG is exactly "1".
            UnityEngine.Debug.Sink = line =>
            {
                if (verbose || line.StartsWith("EXCEPTION")) Console.WriteLine("[log] " + line);
            };
            // Player prefs are stored in the HOST_PREFS file, or else in host-playerprefs.json in
            // the temp folder.
            PlayerPrefs.Open(Environment.GetEnvironmentVariable("HOST_PREFS") ?? Path.Combine(Path.GetTempPath(), "host-playerprefs.json"));

            Scenes.Register();
            SceneManager.LoadScene(Scenes.Lobby);

            var lines = new BlockingCollection<string>();
            // The reader thread is a background thread, so it does not keep the process alive. At
            // end of input it calls CompleteAdding.
            new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null) lines.Add(line);
                lines.CompleteAdding();
            }) { IsBackground = true }.Start();

            var commands = new Commands(Console.WriteLine);
            // TryTake waits up to 20 ms. A typed command runs in place of a frame step, so frames
            // advance only while input is idle. IsCompleted turns true once adding is complete and
            // the queue is empty, which ends the loop.
            while (!commands.Quit && !Application.QuitRequested)
            {
                if (lines.TryTake(out string line, 20))
                {
                    Console.WriteLine("> " + line);
                    commands.Run(line);
                }
                else if (lines.IsCompleted)
                {
                    break;
                }
                else
                {
                    Engine.Step(Commands.FrameTime);
                }
            }
            // Each way out of the loop stops the server and returns 0.
            server.Stop();
            return 0;
        }
    }
}
