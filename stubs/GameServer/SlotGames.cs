// Stand-in game backend: the slot games' HTTP side. Free tickets are kept by account, game and
// room; the Cowboy history and statistics are read from the Cowboy hub's spins.
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace GameServer
{
    public partial class StandInServer
    {
        private readonly Dictionary<(long account, int game, int room), int> freeTickets = new Dictionary<(long, int, int), int>();

        public CowboyServerHub Cowboy
        {
            get { return (CowboyServerHub)Hubs.Find("CowboyHub"); }
        }

        public FarmServerHub Farm
        {
            get { return (FarmServerHub)Hubs.Find("FarmHub"); }
        }

        /// <summary>Gives free tickets of a game's room, as an event or a gift would.</summary>
        public void GiveFreeTickets(Account a, int game, int room, int count)
        {
            lock (freeTickets) freeTickets[(a.AccountID, game, room)] = FreeTickets(a, game, room) + count;
        }

        public int FreeTickets(Account a, int game, int room)
        {
            lock (freeTickets) return freeTickets.TryGetValue((a.AccountID, game, room), out int n) ? n : 0;
        }

        /// <summary>Takes one free ticket of the room; false when there is none.</summary>
        public bool UseFreeTicket(Account a, int game, int room)
        {
            lock (freeTickets)
            {
                if (FreeTickets(a, game, room) <= 0) return false;
                freeTickets[(a.AccountID, game, room)]--;
                return true;
            }
        }

        partial void MapSlotGames(WebApplication web)
        {
            // The reply is the ticket list itself, {c, d: [{g, r, b}]}, rooms with tickets only.
            web.MapGet("/SlotGetFreeTicket", async ctx =>
            {
                Account a = Bank.Session(SessionToken(ctx));
                if (a == null) { await Reply(ctx, NotLoggedIn, "Not logged in", null); return; }
                int game = (int)SlotQuery(ctx, "gameId", 0);
                List<object> tickets;
                lock (freeTickets)
                    tickets = freeTickets.Where(t => t.Key.account == a.AccountID && t.Key.game == game && t.Value > 0)
                        .OrderBy(t => t.Key.room).Select(t => (object)new { g = game, r = t.Key.room, b = t.Value }).ToList();
                await Reply(ctx, Ok, null, tickets);
            });
            MapAccount(web, "/CowboyGetHistorySpin", (ctx, a) => Cowboy.History(a, (int)SlotQuery(ctx, "page", 1)));
            MapAccount(web, "/CowboyGetHistoryJackPot", (ctx, a) => Cowboy.Statistics((int)SlotQuery(ctx, "type", 1), (int)SlotQuery(ctx, "page", 1)));
            MapVQZ(web);
        }

        /// <summary>A number from the query; missing or unreadable gives the default.</summary>
        private static long SlotQuery(HttpContext ctx, string name, long fallback)
        {
            return long.TryParse(ctx.Request.Query[name], out long value) ? value : fallback;
        }
    }
}
