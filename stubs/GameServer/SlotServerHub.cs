// Stand-in game backend: what the slot games' hubs (Cowboy, VQZ, Farm) share. Each account that
// joins has a seat; a spin is paid in one of two moneys (1 Zon, 0 Zeni) and kept in the account's
// history; a Zon room's jackpot is the server's, a Zeni room's is kept by the hub from 5000 line bets.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    /// <summary>A player's place at a slot game: the account and the connection it plays from.</summary>
    public class SlotSeat
    {
        public Account Account;
        public string ConnectionId;
    }

    public abstract class SlotServerHub<TSeat> : ServerHub where TSeat : SlotSeat, new()
    {
        private readonly Dictionary<long, TSeat> seats = new Dictionary<long, TSeat>();
        private readonly Dictionary<int, long> zeniJackpots = new Dictionary<int, long>();
        private readonly int gameId;
        private readonly Func<int, long> lineBet;
        private Random random;

        /// <summary>A generator of the game's own when GAME_SERVER_SEED sets a seed, so that a session draws the same each time.</summary>
        private readonly Random seeded = int.TryParse(Environment.GetEnvironmentVariable("GAME_SERVER_SEED"), out int seed) ? new Random(seed) : null;

        /// <summary>Held while the reels or any other outcome are drawn, as the generator is shared.</summary>
        protected readonly object draw = new object();

        /// <summary>The game's id in the records and jackpots, and the line bet of each of its rooms.</summary>
        protected SlotServerHub(int gameId, Func<int, long> lineBet)
        {
            this.gameId = gameId;
            this.lineBet = lineBet;
        }

        /// <summary>The generator the reels are drawn with: the server's, or the seeded one; a test may set its own.</summary>
        public Random Random
        {
            get { return random ?? seeded ?? Server.Bank.Random; }
            set { random = value; }
        }

        /// <summary>The time between two spins of a server-run auto spin.</summary>
        public TimeSpan AutoInterval { get; set; } = TimeSpan.FromSeconds(4);

        protected TSeat Seat(HubCall call)
        {
            if (call.Account == null) throw new InvalidOperationException("Not logged in");
            lock (seats)
            {
                if (!seats.TryGetValue(call.Account.AccountID, out TSeat s))
                    seats[call.Account.AccountID] = s = new TSeat { Account = call.Account };
                return s;
            }
        }

        /// <summary>The seat of a player who has joined a room with PlayNow.</summary>
        protected TSeat Joined(HubCall call)
        {
            TSeat s = Seat(call);
            if (s.ConnectionId == null) throw new InvalidOperationException("PlayNow first");
            return s;
        }

        /// <summary>The seat of an account, null before its first PlayNow.</summary>
        public TSeat SeatOf(Account a)
        {
            lock (seats) return seats.TryGetValue(a.AccountID, out TSeat s) ? s : null;
        }

        /// <summary>The seat that plays from a connection, or null.</summary>
        protected TSeat SeatOn(string connectionId)
        {
            lock (seats) return seats.Values.FirstOrDefault(x => x.ConnectionId == connectionId);
        }

        protected static string Amount(long amount)
        {
            return amount.ToString("#,0", new System.Globalization.NumberFormatInfo { NumberGroupSeparator = "." });
        }

        protected static long Balance(Account a, int money) { return money == 1 ? a.ZonBalance : a.ZeniBalance; }

        /// <summary>x2 draws one of two cards: true when it is the card picked (1 or 2).</summary>
        protected bool DrawnCard(int selected)
        {
            lock (draw) return 1 + Random.Next(2) == selected;
        }

        /// <summary>Adds the amount (negative to take) to the money's balance and keeps it in the history; a Zon pay counts as winnings.</summary>
        protected virtual void Pay(TSeat s, int money, long amount, string service, string description)
        {
            Server.Bank.Change(s.Account, a =>
            {
                if (money == 1 && amount > 0) a.Winnings += amount;
                return Server.Record(a, service, money == 1 ? amount : 0, money == 0 ? amount : 0, gameId, 0, description);
            });
        }

        /// <summary>A Zon room's jackpot is the server's; a Zeni room's starts at 5000 line bets.</summary>
        public long Jackpot(int room, int money)
        {
            if (money == 1) return Server.JackpotOf(gameId, room);
            lock (zeniJackpots)
            {
                if (!zeniJackpots.TryGetValue(room, out long j)) zeniJackpots[room] = j = lineBet(room) * 5000;
                return j;
            }
        }

        protected void AddJackpot(int room, int money, long amount)
        {
            if (money == 1) Server.AddToJackpot(gameId, room, amount);
            else lock (zeniJackpots) zeniJackpots[room] = Jackpot(room, money) + amount;
        }

        protected void SetJackpot(int room, int money, long value)
        {
            AddJackpot(room, money, value - Jackpot(room, money));
        }
    }
}
