// Stand-in game backend (not the real server): answers the client's HTTP endpoints on
// 127.0.0.1 with values computed from its own in-memory state. Each address is /<DomainConfig
// property name>; replies use the client's envelope {"c": code, "m": message, "d": data}.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GameServer
{
    public partial class StandInServer
    {
        public const long Ok = 1;
        public const long NeedOtp = 2;
        public const long WrongLogin = -1;
        public const long NotLoggedIn = -2;
        public const long WrongOtp = -650;

        private WebApplication app;

        public Bank Bank { get; } = new Bank();
        public int Port { get; private set; }
        /// <summary>The name of the session cookie, the one the client keeps as its login.</summary>
        public string CookieName { get; private set; }
        /// <summary>What the server reports, such as the one-time codes that it sends by SMS.</summary>
        public event Action<string> Log;
        /// <summary>The bundles that the asset manifest lists.</summary>
        public static readonly string[] Bundles = { "taixiu", "vqz", "threecard", "cowboy", "obrotor", "farm", "hilo", "minipoker" };

        /// <summary>Starts listening on 127.0.0.1 and the given port (0 picks a free one).</summary>
        public static StandInServer Start(int port, string cookieName)
        {
            var server = new StandInServer { CookieName = cookieName };
            WebApplicationBuilder builder = WebApplication.CreateBuilder();
            builder.Logging.ClearProviders();
            builder.WebHost.UseUrls("http://127.0.0.1:" + port);
            server.app = builder.Build();
            server.MapHttp(server.app);
            server.MapSignalR(server.app);
            server.app.StartAsync().GetAwaiter().GetResult();
            string address = server.app.Urls.First();
            server.Port = new Uri(address).Port;
            return server;
        }

        /// <summary>The SignalR side: the classic-protocol endpoints and the hubs.</summary>
        partial void MapSignalR(WebApplication web);

        public void Stop()
        {
            app.StopAsync().GetAwaiter().GetResult();
        }

        internal void Report(string line) { Log?.Invoke(line); }

        private void MapHttp(WebApplication web)
        {
            web.MapPost("/Authentication", async ctx =>
            {
                JObject body = await Body(ctx);
                Account a = Bank.Check((string)body["UserName"], (string)body["Password"]);
                if (a == null) { await Reply(ctx, WrongLogin, "Sai tên đăng nhập hoặc mật khẩu", null); return; }
                if (a.NeedOtp)
                {
                    string pending = Bank.StartOtp(a, out string code);
                    Report("SMS to " + a.Username + ": OTP " + code);
                    SetSession(ctx, pending);
                    await Reply(ctx, NeedOtp, "OTP", null);
                    return;
                }
                SetSession(ctx, Bank.OpenSession(a));
                await Reply(ctx, Ok, null, a.ToModel());
            });
            web.MapPost("/CheckOtp", async ctx =>
            {
                JObject body = await Body(ctx);
                Account a = Bank.FinishOtp(SessionToken(ctx), (string)body["Otp"]);
                if (a == null) { await Reply(ctx, WrongOtp, "OTP", null); return; }
                SetSession(ctx, Bank.OpenSession(a));
                await Reply(ctx, Ok, null, a.ToModel());
            });
            web.MapGet("/Logout", async ctx =>
            {
                Bank.CloseSession(SessionToken(ctx));
                await Reply(ctx, Ok, null, null);
            });
            MapAccount(web, "/GetAccountInfo", (ctx, a) => a.ToModel());
            MapAccount(web, "/LwGetTurn", (ctx, a) => a.LuckyWheelTurns);
            MapAccount(web, "/GetCountInbox", (ctx, a) => a.Unread());
            web.MapGet("/GetListJackpot", async ctx =>
            {
                await Write(ctx, new { C = Ok, d = Jackpots() });
            });
            MapAccountScreens(web);
            MapLobbyLists(web);
            MapSlotGames(web);
            MapMiniGames(web);
            MapFishing(web);
            web.MapGet("/assets/{**path}", async ctx =>
            {
                string path = (string)ctx.Request.RouteValues["path"];
                string[] parts = path.Split('/');
                if (parts.Length >= 2 && parts[parts.Length - 1] == parts[parts.Length - 2])
                {
                    await Write(ctx, Bundles.ToDictionary(b => b, b => Hash(b)));
                    return;
                }
                ctx.Response.ContentType = "application/octet-stream";
                await ctx.Response.Body.WriteAsync(Encoding.UTF8.GetBytes("bundle " + parts.Last()));
            });
        }

        /// <summary>History, profile, security, inbox, gift codes and shop.</summary>
        partial void MapAccountScreens(WebApplication web);

        /// <summary>Agency, rank and the lucky wheel.</summary>
        partial void MapLobbyLists(WebApplication web);

        /// <summary>The slot games' HTTP side: free tickets, histories, statistics, events.</summary>
        partial void MapSlotGames(WebApplication web);

        /// <summary>The mini games' HTTP side: Tai Xiu and Three Card histories and statistics.</summary>
        partial void MapMiniGames(WebApplication web);

        /// <summary>The fishing game: its operations, and its HTTP side.</summary>
        partial void MapFishing(WebApplication web);

        private static string Hash(string name)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(name)).Select(b => b.ToString("x2")));
        }

        /// <summary>The jackpot of each slot room: a base by room that grows with the bets taken.</summary>
        protected virtual List<object> Jackpots()
        {
            var list = new List<object>();
            foreach (var game in new[] { (201, "VQZ"), (203, "Cowboy"), (219, "Farm") })
                // VQZ's header reads its rooms highest first (master, gold, bronze).
                foreach (int room in game.Item1 == 201 ? new[] { 3, 2, 1 } : new[] { 1, 2, 3 })
                    list.Add(new { g = game.Item1, n = game.Item2, r = room, j = JackpotOf(game.Item1, room) });
            return list;
        }

        private readonly Dictionary<(int, int), long> jackpots = new Dictionary<(int, int), long>();

        /// <summary>The jackpot of a room: 5000 times the room's bet to start, plus what bets add.</summary>
        public long JackpotOf(int game, int room)
        {
            lock (jackpots)
            {
                if (!jackpots.TryGetValue((game, room), out long j)) jackpots[(game, room)] = j = 5000L * (game == VQZSlot.GameId ? VQZSlot.LineBet(room) : CowboySlot.LineBet(room));
                return j;
            }
        }

        public void AddToJackpot(int game, int room, long amount)
        {
            lock (jackpots) jackpots[(game, room)] = JackpotOf(game, room) + amount;
        }

        /// <summary>Maps a GET that needs a session: without one, the reply is NotLoggedIn.</summary>
        protected void MapAccount(WebApplication web, string path, Func<HttpContext, Account, object> data)
        {
            web.MapGet(path, async ctx =>
            {
                Account a = Bank.Session(SessionToken(ctx));
                if (a == null) { await Reply(ctx, NotLoggedIn, "Not logged in", null); return; }
                await Reply(ctx, Ok, null, data(ctx, a));
            });
        }

        protected string SessionToken(HttpContext ctx)
        {
            string header = ctx.Request.Headers["Cookie"].ToString();
            foreach (string part in header.Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq > 0 && part.Substring(0, eq).Trim() == CookieName) return part.Substring(eq + 1).Trim();
            }
            return null;
        }

        protected void SetSession(HttpContext ctx, string token)
        {
            ctx.Response.Headers.Append("Set-Cookie", CookieName + "=" + token + "; path=/");
        }

        protected static async Task<JObject> Body(HttpContext ctx)
        {
            using (var reader = new StreamReader(ctx.Request.Body, Encoding.UTF8))
            {
                string text = await reader.ReadToEndAsync();
                return string.IsNullOrWhiteSpace(text) ? new JObject() : JObject.Parse(text);
            }
        }

        protected static Task Reply(HttpContext ctx, long code, string message, object data)
        {
            return Write(ctx, new { c = code, m = message, d = data });
        }

        protected static Task Write(HttpContext ctx, object value)
        {
            ctx.Response.ContentType = "application/json; charset=utf-8";
            return ctx.Response.WriteAsync(JsonConvert.SerializeObject(value));
        }
    }
}
