// Stand-in game backend: the lobby's lists (agencies, the rank) and the lucky wheel (spin,
// history, top winners), computed from the accounts and the spins kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace GameServer
{
    /// <summary>One lucky-wheel spin: the positions drawn on the inner and outer wheel and the prize paid.</summary>
    public class LuckyWheelSpin
    {
        public long SpinId;
        public Account Account;
        public int PositionIn;
        public int PositionOut;
        public long TotalPrizeValue;
        public DateTime CreatedTime;
    }

    /// <summary>An agency: an account with its contact details.</summary>
    public class Agency
    {
        public string Username;
        public bool Special;
        public string FirstName;
        public string LastName;
        public string Mobile;
        public string Place;
        public string Facebook;
    }

    public partial class StandInServer
    {
        public const long NoLuckyWheelTurn = -201;

        /// <summary>The inner wheel's prizes, by position.</summary>
        public static readonly long[] LuckyWheelPrizes = { 0, 1000, 2000, 5000, 10000, 20000, 50000, 100000 };
        /// <summary>The outer wheel's multipliers of the prize, by position.</summary>
        public static readonly int[] LuckyWheelMultipliers = { 1, 1, 1, 1, 2, 2, 3, 5 };
        public const int LuckyWheelTopSize = 10;

        private readonly List<LuckyWheelSpin> luckyWheelSpins = new List<LuckyWheelSpin>();
        private long lastSpinId;

        private readonly List<Agency> agencies = new List<Agency>
        {
            new Agency { Username = "vip", Special = true, FirstName = "Tran", LastName = "Minh", Mobile = "0901000001", Place = "Ha Noi", Facebook = "https://www.facebook.com/vip" },
            new Agency { Username = "demo", FirstName = "Le", LastName = "Hoa", Mobile = "0901000002", Place = "Da Nang", Facebook = "" },
        };

        /// <summary>The spins made, oldest first.</summary>
        public List<LuckyWheelSpin> LuckyWheelSpins()
        {
            lock (luckyWheelSpins) return luckyWheelSpins.ToList();
        }

        partial void MapLobbyLists(WebApplication web)
        {
            // The agencies whose accounts exist, special ones first.
            web.MapGet("/GetAgency", async ctx =>
            {
                var list = agencies
                    .Select(g => new { g, a = Bank.Find(g.Username) })
                    .Where(x => x.a != null)
                    .OrderByDescending(x => x.g.Special).ThenBy(x => x.a.Username)
                    .Select(x => new
                    {
                        Special = x.g.Special,
                        Agency_ID = x.a.AccountID.ToString(),
                        FirstName = x.g.FirstName,
                        LastName = x.g.LastName,
                        Nickname = x.a.Username,
                        Mobile = x.g.Mobile,
                        Place = x.g.Place,
                        Facebook = x.g.Facebook,
                    })
                    .ToList();
                await Reply(ctx, Ok, null, list);
            });

            // The players who have won in any game, by what they have won.
            web.MapGet("/GetRank", async ctx =>
            {
                var rank = Bank.All()
                    .Select(a => Bank.Change(a, x => new { a = x.AccountID, p = x.Winnings, n = x.Username, ai = x.AvatarID }))
                    .Where(r => r.p > 0)
                    .OrderByDescending(r => r.p).ThenBy(r => r.a)
                    .ToList();
                await Reply(ctx, Ok, null, rank);
            });

            web.MapPost("/LwSpin", async ctx =>
            {
                Account a = Bank.Session(SessionToken(ctx));
                if (a == null) { await Reply(ctx, NotLoggedIn, "Not logged in", null); return; }
                LuckyWheelSpin spin = Bank.Change(a, x =>
                {
                    if (x.LuckyWheelTurns <= 0) return null;
                    x.LuckyWheelTurns--;
                    int positionIn = Bank.Random.Next(LuckyWheelPrizes.Length);
                    int positionOut = Bank.Random.Next(LuckyWheelMultipliers.Length);
                    long prize = LuckyWheelPrizes[positionIn] * LuckyWheelMultipliers[positionOut];
                    if (prize > 0) Record(x, "Vòng quay may mắn", prize, 0, 7, 1);
                    x.Winnings += prize;
                    var s = new LuckyWheelSpin
                    {
                        SpinId = System.Threading.Interlocked.Increment(ref lastSpinId),
                        Account = x,
                        PositionIn = positionIn,
                        PositionOut = positionOut,
                        TotalPrizeValue = prize,
                        CreatedTime = DateTime.Now,
                    };
                    lock (luckyWheelSpins) luckyWheelSpins.Add(s);
                    return s;
                });
                if (spin == null) { await Reply(ctx, NoLuckyWheelTurn, "Bạn đã hết lượt quay.", null); return; }
                Report("lucky wheel " + a.Username + ": in " + spin.PositionIn + ", out " + spin.PositionOut + ", prize " + spin.TotalPrizeValue);
                await Reply(ctx, Ok, null, LuckyWheelRow(spin));
            });

            // The caller's spins, newest first.
            MapAccount(web, "/LwGetHistory", (ctx, a) =>
                LuckyWheelSpins().Where(s => s.Account == a).OrderByDescending(s => s.SpinId).Select(LuckyWheelRow).ToList());

            // The biggest prizes, from everyone's spins.
            web.MapGet("/LwGetTop", async ctx =>
            {
                var top = LuckyWheelSpins()
                    .Where(s => s.TotalPrizeValue > 0)
                    .OrderByDescending(s => s.TotalPrizeValue).ThenBy(s => s.SpinId)
                    .Take(LuckyWheelTopSize)
                    .Select(s => new { s.SpinId, s.PositionIn, Nickname = s.Account.Username, s.CreatedTime })
                    .ToList();
                await Reply(ctx, Ok, null, new { List = top });
            });
        }

        private static object LuckyWheelRow(LuckyWheelSpin s)
        {
            return new { s.SpinId, s.PositionIn, s.PositionOut, s.TotalPrizeValue, s.CreatedTime };
        }
    }
}
