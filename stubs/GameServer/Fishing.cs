// Stand-in game backend: the fishing game. Its HTTP side under /TLNUrlConfig (the game data, the
// histories, the ranks and the exchange's captcha) and its operations, which the client's Photon
// replacement carries over a WebSocket at /TLNUrlConfig/photon: login, the room lobby, rooms and
// seats, chat, ping, and the exchange between rik (the account's Zon) and gem (the game's own
// money); the play at the tables is in FishingTable.cs. Every answer is computed from the accounts
// and the rooms kept in memory. Operations come in as {"c": code, "p": {key: value}}; each reply
// goes out as {"c": code, "p": {key: [tag, value]}} with the response code at key 200, the tag
// naming the value's type for the client.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GameServer
{
    /// <summary>One stay at a fishing table: the room, and the gem that the player came with and left with.</summary>
    public class FishingPlay
    {
        public long Id;
        public long RoomId;
        public int RoomType;
        public long GemIn;
        public long GemOut;
        public DateTime Time;
    }

    /// <summary>One exchange between rik and gem: what went in, and the balance it came to.</summary>
    public class FishingExchange
    {
        public long TransID;
        public DateTime CreatedTime;
        public long Amount;
        public long Balance;
        public string Description;
    }

    public partial class Account
    {
        /// <summary>The fishing game's own money.</summary>
        public long Gem;
        public string FishingCaptcha;
        public readonly List<FishingPlay> FishingPlays = new List<FishingPlay>();
        /// <summary>Rik changed into gem.</summary>
        public readonly List<FishingExchange> FishingCashIns = new List<FishingExchange>();
        /// <summary>Gem changed back into rik.</summary>
        public readonly List<FishingExchange> FishingCashOuts = new List<FishingExchange>();
    }

    /// <summary>One connection to the fishing game, the player it has logged in, and where that player sits.</summary>
    public partial class FishingPlayer
    {
        public int PeerId;
        /// <summary>A player of the server's own, with no connection, that keeps a lone player company.</summary>
        public bool IsBot;
        public Account Account;
        public FishingRoom Room;
        /// <summary>The seat, 1 to 4; 0 for a viewer.</summary>
        public int Seat;
        public int Gun = 1;
        public long GemAtJoin;
        public readonly Channel<string> Outgoing = Channel.CreateUnbounded<string>();
    }

    /// <summary>A fishing table: four seats and its viewers, with its stake and its jackpot.</summary>
    public partial class FishingRoom
    {
        public long Id;
        public int Type;
        public long Stake;
        public long Jackpot;
        public long SessionId;
        public readonly FishingPlayer[] Seats = new FishingPlayer[4];
        public readonly List<FishingPlayer> Viewers = new List<FishingPlayer>();

        public IEnumerable<FishingPlayer> Everyone { get { return Seats.Where(p => p != null).Concat(Viewers); } }
    }

    public partial class StandInServer
    {
        // Operation codes of the client (its REQUEST_CODE).
        private const int OpLogin = 1, OpJoinRoom = 2, OpLeaveRoom = 3, OpJoinNormalGame = 12, OpRikToGem = 13,
            OpGemToRik = 14, OpChat = 15, OpFastJoin = 16, OpViewerJoin = 17, OpPing = 121;
        // Response codes (the client's RESPONSE_CODE).
        private const int RLogin = 1, RJoinRoom = 2, RLeaveRoom = 3, RCommanding = 4, ROtherJoin = 5, ROtherExit = 6,
            RConfirm = 16, RJoinNormalGame = 19, RRikToGem = 20, RGemToRik = 21, RChat = 23, RPing = 121;
        // The client's MESSAGE_SERVER_LOGIC_CODE, MESSAGE_TYPE, COMMAND_SERVER and CONFIRM_MESSAGE values used here.
        private const int LogicNotEnoughGem = 3, LogicNotEnoughRik = 4, LogicLoginFail = 9, LogicLessThanMinimum = 14,
            LogicNoExchangeWhilePlaying = 15, LogicCannotJoinRoom = 19;
        private const int MessageLogic = 1, CommandNone = 3, ConfirmNotEnoughGem = 3;
        /// <summary>The client's time format for the ping, as its hidden-string lookup gives it.</summary>
        private const string PingTimeFormat = "/*611255288*/";

        public const int GemMinToShot = 10;
        public const long GemMinToExchangeToRik = 1000;
        public const long RikMinToExchangeToGem = 10000;
        public const float RikToGemRatio = 1f, GemToRikRatio = 1f;
        private static readonly string[] RoomTypeNames = { "", "Ngư Sĩ", "Ngư Tướng", "Ngư Thần" };
        private static readonly long[] RoomTypeStakes = { 0, 10, 100, 1000 };

        private readonly object fishingGate = new object();
        private readonly List<FishingRoom> fishingRooms = new List<FishingRoom>();
        private readonly List<FishingPlayer> fishingPlayers = new List<FishingPlayer>();
        /// <summary>The accounts that have sat at a table, which the winners' rank lists.</summary>
        private readonly HashSet<Account> fishingAccounts = new HashSet<Account>();
        /// <summary>The jackpots taken at the tables: the room, the player's name, the amount and the time.</summary>
        private readonly List<(FishingRoom Room, string Name, long Amount, DateTime Time)> fishingJackpots = new List<(FishingRoom, string, long, DateTime)>();
        private int nextPeerId;

        /// <summary>The fishing game's data, as the client reads it at the start.</summary>
        public static object FishingGameData()
        {
            const int open = 2;
            return new
            {
                Language = 1,
                ClientGameConfig = new
                {
                    GemMinToShot,
                    GemMinToExchangeToRik,
                    RikMinToExchangeToGem,
                    ListShopValueGemtorik = new[] { 1000, 5000, 10000, 50000 },
                    ListShopValueRiktoGem = new[] { 10000, 50000, 100000, 500000 },
                    TimeExistLobby = 600,
                },
                GameFeature = new
                {
                    HistoryPlayStatus = open, LobbyShopStatus = open, InGameShopStatus = open, ChangeGemToRikStatus = open,
                    ChangeRikToGemStatus = open, UserProfileStatus = open, ChangeAvatarStatus = open, KeyBoardStatus = open,
                    RankStatus = open, HelpStatus = open, OfflineStatus = open, PlaygameStatus = open,
                },
                GameParameter = new
                {
                    RikToGemRatio, GemToRikRatio, BulletVelocity = 10, AutoShootingVelocity = 5, NormalShootingVelocity = 4,
                    ChangeGunDelayTime = 300, GunRotateDelayTime = 100, RotateSpinAngel = 80,
                },
                ListGunMoney = GunMoney,
                JackpotTakeRatePerGun = JackpotRatePerGun,
                FishMultiMoney = FishMultiples,
                FishPath = FishPathJson(),
                TargetObjectItemInfo = new[] { FishingSchedule.TargetTurnSeconds },
            };
        }

        partial void MapFishing(WebApplication web)
        {
            for (int type = 1; type <= 3; type++)
                for (int i = 0; i < 3; i++)
                {
                    long id = fishingRooms.Count + 1;
                    fishingRooms.Add(new FishingRoom { Id = id, Type = type, Stake = RoomTypeStakes[type], Jackpot = 1000 * RoomTypeStakes[type], SessionId = id * 1000 });
                }

            StartFishingClock(web);
            web.UseWebSockets();
            web.Map("/TLNUrlConfig/photon", async ctx =>
            {
                if (!ctx.WebSockets.IsWebSocketRequest) { ctx.Response.StatusCode = 400; return; }
                using (WebSocket ws = await ctx.WebSockets.AcceptWebSocketAsync())
                    await Serve(ws, web.Lifetime.ApplicationStopping);
            });

            web.MapGet("/TLNUrlConfig", async ctx => await Write(ctx, FishingGameData()));
            MapFishingGet(web, "/TLNUrlConfig/HistoryGame", a => a.FishingPlays.OrderByDescending(p => p.Time).Select(p => (object)new
            {
                Id = p.Id.ToString(), User_id = a.AccountID.ToString(), Room_id = p.RoomId.ToString(), Game_type = p.RoomType.ToString(),
                Amount = (p.GemOut - p.GemIn).ToString(), Time = p.Time, Description = RoomTypeNames[p.RoomType],
                Action_time = p.Time.ToString("dd-MM-yyyy HH:mm:ss", CultureInfo.InvariantCulture),
            }).ToList());
            MapFishingGet(web, "/TLNUrlConfig/HistoryCashIn", a => a.FishingCashIns.Cast<object>().Reverse().ToList());
            MapFishingGet(web, "/TLNUrlConfig/HistoryCashOut", a => a.FishingCashOuts.Cast<object>().Reverse().ToList());
            web.MapGet("/TLNUrlConfig/TopWin", async ctx => await Write(ctx, TopFishingWinners()));
            web.MapGet("/TLNUrlConfig/TopJackpot", async ctx =>
            {
                // The takes, the biggest first, as records of seven fields (the room, its type and its name, then the
                // player's name, the amount, the time and the place) ended by ';'.
                string records;
                lock (fishingGate)
                    records = string.Concat(fishingJackpots.OrderByDescending(t => t.Amount).Take(100).Select((t, i) => string.Join(",", t.Room.Id, t.Room.Type,
                        RoomTypeNames[t.Room.Type], t.Name, t.Amount, t.Time.ToString("dd-MM-yyyy HH:mm:ss", CultureInfo.InvariantCulture), i + 1) + ";"));
                ctx.Response.ContentType = "text/plain; charset=utf-8";
                await ctx.Response.WriteAsync(records);
            });
            web.MapGet("/TLNUrlConfig/Captcha", async ctx =>
            {
                Account a = Bank.Session(SessionToken(ctx));
                if (a == null) { await FishingError(ctx, -10001, "Bạn chưa đăng nhập"); return; }
                string code = Bank.Random.Next(1000, 10000).ToString();
                Bank.Change(a, x => x.FishingCaptcha = code);
                Report("fishing captcha for " + a.Username + ": " + code);
                ctx.Response.ContentType = "image/png";
                await ctx.Response.Body.WriteAsync(CaptchaImage(code));
            });
            web.MapPost("/TLNUrlConfig/VerifyCaptcha", async ctx =>
            {
                Account a = Bank.Session(SessionToken(ctx));
                if (a == null) { await FishingError(ctx, -10001, "Bạn chưa đăng nhập"); return; }
                JObject body = await Body(ctx);
                bool ok = Bank.Change(a, x =>
                {
                    bool match = x.FishingCaptcha != null && (string)body["Captcha"] == x.FishingCaptcha;
                    x.FishingCaptcha = null;
                    return match;
                });
                if (!ok) { await FishingError(ctx, -603, "Sai mã xác nhận"); return; }
                await Write(ctx, new { status = true, Description = string.Empty });
            });
        }

        /// <summary>A GET of the logged-in account's data; without a session, the error reply.</summary>
        private void MapFishingGet(WebApplication web, string path, Func<Account, List<object>> data)
        {
            web.MapGet(path, async ctx =>
            {
                Account a = Bank.Session(SessionToken(ctx));
                if (a == null) { await FishingError(ctx, -10001, "Bạn chưa đăng nhập"); return; }
                await Write(ctx, Bank.Change(a, data));
            });
        }

        /// <summary>The fishing game's error reply: status 303 with the code and its description.</summary>
        private static Task FishingError(HttpContext ctx, long code, string description)
        {
            ctx.Response.StatusCode = 303;
            return Write(ctx, new { ErrorCode = code, Description = description });
        }

        /// <summary>The players who have sat at a table, by what they have won there, the most first.</summary>
        private List<object> TopFishingWinners()
        {
            lock (fishingGate)
            {
                return fishingAccounts
                    .Select(a => Bank.Change(a, x => new { NickName = x.DisplayName ?? x.Username, PrizeValue = x.FishingPlays.Sum(p => Math.Max(0, p.GemOut - p.GemIn)) }))
                    .OrderByDescending(w => w.PrizeValue).Take(100).Cast<object>().ToList();
            }
        }

        /// <summary>Reads the connection's operations until it closes, then takes its player out of the game.</summary>
        private async Task Serve(WebSocket ws, CancellationToken stopping)
        {
            var player = new FishingPlayer { PeerId = Interlocked.Increment(ref nextPeerId) };
            lock (fishingGate) fishingPlayers.Add(player);
            Task writing = Task.Run(async () =>
            {
                try
                {
                    await foreach (string message in player.Outgoing.Reader.ReadAllAsync(stopping))
                        await ws.SendAsync(new ArraySegment<byte>(Encoding.UTF8.GetBytes(message)), WebSocketMessageType.Text, true, stopping);
                }
                catch (Exception) { }
            });
            var buffer = new byte[16384];
            var message = new List<byte>();
            try
            {
                while (ws.State == WebSocketState.Open)
                {
                    WebSocketReceiveResult result = await ws.ReceiveAsync(new ArraySegment<byte>(buffer), stopping);
                    if (result.MessageType == WebSocketMessageType.Close) break;
                    message.AddRange(buffer.Take(result.Count));
                    if (!result.EndOfMessage) continue;
                    JObject op = JObject.Parse(Encoding.UTF8.GetString(message.ToArray()));
                    message.Clear();
                    try
                    {
                        lock (fishingGate) Handle(player, (int)op["c"], (JObject)op["p"]);
                    }
                    catch (Exception ex)
                    {
                        Report("fishing operation " + op["c"] + ": " + ex.Message);
                    }
                }
            }
            catch (Exception) { }
            lock (fishingGate)
            {
                Leave(player);
                fishingPlayers.Remove(player);
            }
            player.Outgoing.Writer.TryComplete();
            await writing;
        }

        private void Handle(FishingPlayer player, int op, JObject p)
        {
            if (op == OpLogin) { Login(player, p); return; }
            if (player.Account == null) return;
            switch (op)
            {
                case OpPing:
                    Send(player, RPing, (1, (string)p["1"]), (2, DateTime.Now.ToString(PingTimeFormat, CultureInfo.InvariantCulture)));
                    break;
                case OpJoinNormalGame:
                    Send(player, RJoinNormalGame, (1, fishingRooms.Select(r => RoomJson(r)).ToArray()));
                    break;
                case OpJoinRoom:
                    Join(player, fishingRooms.FirstOrDefault(r => r.Id == (long)p["1"]), false);
                    break;
                case OpFastJoin:
                    Join(player, fishingRooms.Where(r => r.Stake <= player.Account.Gem).OrderByDescending(r => r.Stake).FirstOrDefault(r => r.Seats.Any(s => s == null))
                        ?? fishingRooms.FirstOrDefault(r => r.Seats.Any(s => s == null)), false);
                    break;
                case OpViewerJoin:
                    Join(player, fishingRooms.FirstOrDefault(r => r.Id == (long)p["1"]), true);
                    break;
                case OpLeaveRoom:
                    if (player.Room == null) return;
                    Leave(player);
                    Send(player, RLeaveRoom, (1, player.Account.Gem), (2, player.Account.ZonBalance));
                    break;
                case OpChat:
                    if (player.Room == null) return;
                    string line = (string)p["1"];
                    foreach (FishingPlayer other in player.Room.Everyone) Send(other, RChat, (1, player.PeerId), (2, line));
                    break;
                case OpRikToGem:
                    Exchange(player, (long)p["1"], true);
                    break;
                case OpGemToRik:
                    Exchange(player, (long)p["1"], false);
                    break;
                default:
                    HandlePlay(player, op, p);
                    break;
            }
        }

        /// <summary>The login takes the session that the client's cookie names; its account must be the user named.</summary>
        private void Login(FishingPlayer player, JObject p)
        {
            Account a = Bank.Session((string)p["2"]);
            if (a == null || a.Username != (string)p["1"])
            {
                Send(player, RLogin, (1, LogicLoginFail));
                return;
            }
            Leave(player);
            player.Account = a;
            Send(player, RLogin, (1, 0), (2, JsonConvert.SerializeObject(new
            {
                playerId = a.AccountID, username = a.Username, nickName = a.DisplayName ?? a.Username, outGameBalance = a.ZonBalance,
                playerInGameBalance = a.Gem, currentLevel = VipLevel(a), avatarId = a.AvatarID,
            })));
        }

        /// <summary>The VIP level: one, and one more for each million of Zon topped up.</summary>
        private static int VipLevel(Account a)
        {
            lock (a) return (int)Math.Min(7, 1 + a.Transactions.Where(t => t.Tab == 1 && t.ZonAmount > 0).Sum(t => t.ZonAmount) / 1000000);
        }

        /// <summary>Seats the player (or lets it watch); the others at the table see a seated player arrive.</summary>
        private void Join(FishingPlayer player, FishingRoom room, bool asViewer)
        {
            if (player.Room != null) return;
            if (room == null || (!asViewer && room.Seats.All(s => s != null)))
            {
                Send(player, RCommanding, (1, LogicCannotJoinRoom), (2, MessageLogic), (3, CommandNone));
                return;
            }
            if (!asViewer && player.Account.Gem < Math.Max(GemMinToShot, room.Stake))
            {
                Send(player, RConfirm, (1, ConfirmNotEnoughGem));
                return;
            }
            player.Room = room;
            player.Gun = 1;
            player.GemAtJoin = player.Account.Gem;
            player.TargetUntil = null;
            player.Energy = 0f;
            player.Share = 0;
            player.CanGamble = player.Gambled = false;
            if (asViewer)
            {
                player.Seat = 0;
                room.Viewers.Add(player);
            }
            else
            {
                int index = Array.IndexOf(room.Seats, null);
                room.Seats[index] = player;
                player.Seat = index + 1;
                foreach (FishingPlayer other in room.Everyone.Where(o => o != player)) Send(other, ROtherJoin, (1, ActorJson(player)));
                if (!player.IsBot && room.Times.Bots && room.Seats.Count(s => s != null) == 1) CallBot(room);
            }
            Send(player, RJoinRoom,
                (1, room.Seats.Where(s => s != null).Select(ActorJson).ToArray()),
                (2, TableFish(room, DateTime.Now)),
                (3, RoomJson(room)),
                (4, room.SessionId),
                (5, ActorJson(player)),
                (6, player.Account.FishingTargetItems),
                (7, room.Jackpot));
        }

        /// <summary>
        /// A player alone at a table gets company: after two to four seconds a bot sits down, if
        /// the player is still alone there, and it leaves again five to ten seconds later.
        /// </summary>
        private void CallBot(FishingRoom room)
        {
            int arrive = Bank.Random.Next(2000, 4000), stay = Bank.Random.Next(5000, 10000);
            Task.Delay(arrive).ContinueWith(_ =>
            {
                FishingPlayer bot;
                lock (fishingGate)
                {
                    if (room.Seats.Count(s => s != null) != 1 || room.Seats.Any(s => s != null && s.IsBot)) return;
                    int id = Interlocked.Increment(ref nextPeerId);
                    bot = new FishingPlayer { PeerId = id, IsBot = true, Account = new Account { AccountID = -id, Username = "bot" + id, AvatarID = id % 12, Gem = 10000L * Bank.Random.Next(1, 100) } };
                    Join(bot, room, false);
                }
                Task.Delay(stay).ContinueWith(__ => { lock (fishingGate) Leave(bot); });
            });
        }

        /// <summary>Takes the player from its table, keeping the stay in its history; the others see a seated player go.</summary>
        private void Leave(FishingPlayer player)
        {
            FishingRoom room = player.Room;
            if (room == null) return;
            bool seated = player.Seat > 0;
            if (seated)
            {
                room.Seats[player.Seat - 1] = null;
                foreach (FishingPlayer other in room.Everyone) Send(other, ROtherExit, (1, ActorJson(player)));
            }
            else
            {
                room.Viewers.Remove(player);
            }
            player.Room = null;
            player.Seat = 0;
            if (player.IsBot || !seated) return;
            Bank.Change(player.Account, a =>
            {
                a.FishingPlays.Add(new FishingPlay { Id = NextId(), RoomId = room.Id, RoomType = room.Type, GemIn = player.GemAtJoin, GemOut = a.Gem, Time = DateTime.Now });
                return 0;
            });
            fishingAccounts.Add(player.Account);
        }

        /// <summary>
        /// Moves the amount between the account's rik and its gem, at the game's ratio; an amount
        /// under the minimum, or more than the balance, gets its message instead.
        /// </summary>
        private void Exchange(FishingPlayer player, long amount, bool rikToGem)
        {
            Account a = player.Account;
            int refusal = Bank.Change(a, x =>
            {
                if (amount < (rikToGem ? RikMinToExchangeToGem : GemMinToExchangeToRik)) return LogicLessThanMinimum;
                if (amount > (rikToGem ? x.ZonBalance : x.Gem)) return rikToGem ? LogicNotEnoughRik : LogicNotEnoughGem;
                if (!rikToGem && player.Seat > 0) return LogicNoExchangeWhilePlaying;
                if (rikToGem)
                {
                    long gem = (long)(amount * RikToGemRatio);
                    Record(x, "Bắn cá", -amount, 0, 0, 0, "Đổi " + amount + " rik sang " + gem + " ngọc");
                    x.Gem += gem;
                    // What is exchanged at a table is not won there.
                    player.GemAtJoin += gem;
                    x.FishingCashIns.Add(new FishingExchange { TransID = NextId(), CreatedTime = DateTime.Now, Amount = gem, Balance = x.Gem, Description = "Đổi rik sang ngọc" });
                }
                else
                {
                    long rik = (long)(amount * GemToRikRatio);
                    x.Gem -= amount;
                    Record(x, "Bắn cá", rik, 0, 0, 0, "Đổi " + amount + " ngọc sang " + rik + " rik");
                    x.FishingCashOuts.Add(new FishingExchange { TransID = NextId(), CreatedTime = DateTime.Now, Amount = amount, Balance = x.Gem, Description = "Đổi ngọc sang rik" });
                }
                return 0;
            });
            if (refusal != 0)
            {
                Send(player, RCommanding, (1, refusal), (2, MessageLogic), (3, CommandNone));
                return;
            }
            Send(player, rikToGem ? RRikToGem : RGemToRik, (1, a.ZonBalance), (2, a.Gem));
        }

        private static string ActorJson(FishingPlayer p)
        {
            return JsonConvert.SerializeObject(new
            {
                nickName = p.Account.DisplayName ?? p.Account.Username, money = p.Account.Gem, peerId = (long)p.PeerId, isBoot = p.IsBot,
                sittingId = p.Seat, currentGunID = p.Gun, currentLevel = VipLevel(p.Account), avatarID = p.Account.AvatarID, isViewer = p.Seat == 0,
                isTurnTarget = p.TargetUntil != null,
            });
        }

        private static string RoomJson(FishingRoom r)
        {
            int seated = r.Seats.Count(s => s != null);
            return JsonConvert.SerializeObject(new
            {
                nameId = "room" + r.Id, roomId = r.Id, money = r.Stake, string_roomId = r.Id.ToString(), string_money = r.Stake.ToString("#,0", CultureInfo.InvariantCulture).Replace(",", "."),
                typeRoom = r.Type, string_gameTypeName = RoomTypeNames[r.Type], numberPlayerInRoom = seated, isCanJoin = seated < r.Seats.Length,
                multiBaseMoney = (int)r.Stake / 10, sessionID = r.SessionId,
            });
        }

        /// <summary>Queues a reply: the response code at key 200 and the values, each with its type's tag.</summary>
        private static void Send(FishingPlayer player, int code, params (byte key, object value)[] values)
        {
            if (player.IsBot) return;
            var p = new JObject { ["200"] = new JArray("i", code) };
            foreach (var (key, value) in values) p[key.ToString()] = new JArray(Tag(value), value == null ? JValue.CreateNull() : JToken.FromObject(value));
            player.Outgoing.Writer.TryWrite(new JObject { ["c"] = (byte)code, ["p"] = p }.ToString(Formatting.None));
        }

        private static string Tag(object value)
        {
            Type t = value == null ? typeof(string) : value.GetType();
            string suffix = t.IsArray ? "[]" : "";
            if (t.IsArray) t = t.GetElementType();
            string tag = t == typeof(int) ? "i" : t == typeof(long) ? "l" : t == typeof(float) ? "f" : t == typeof(double) ? "d"
                : t == typeof(bool) ? "o" : t == typeof(byte) ? "b" : "s";
            return tag + suffix;
        }
    }
}
