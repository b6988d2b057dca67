// Stand-in game backend: the Three Card table of the mini-game hub. Each session on the server's
// clock takes bets in Zon on four zones (1 to 4), then deals three cards from a deck shuffled by
// the table's random generator to the dealer (location 0) and to each zone. A hand's point is the
// sum of its cards (ace 1, ten and faces 0) modulo 10; three of a kind ("sáp") beats any point. A
// zone that beats the dealer pays twice its confirmed bets; three of a kind on a zone also shares
// the jackpot among its bets. A bet waits for the player's confirmation (Tc_FinishBet) and is
// refunded if the betting time ends first. Six VIP seats show their players' bets and results
// to the room.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace GameServer
{
    public sealed class ThreeCardTable
    {
        public const int Dealer = 0;
        public const int Zones = 4;
        public const int Seats = 6;
        public const int Betting = 1;
        public const int Waiting = 2;
        public const long MinBet = 1000;
        public const long VipMinBalance = 100000;
        public const long JackpotBase = 10000000;
        /// <summary>The part of each confirmed bet that goes to the jackpot, in hundredths.</summary>
        public const int JackpotShare = 1;
        public const int HistoryKept = 20;
        public const int GameId = 5;

        private static readonly string[] Ranks = { "A", "2", "3", "4", "5", "6", "7", "8", "9", "10", "J", "Q", "K" };
        private static readonly string[] Suits = { "♠", "♣", "♦", "♥" };

        private sealed class Player
        {
            public Account Account;
            public long[] Confirmed = new long[Zones + 1];
            public long[] Pending = new long[Zones + 1];
            public long[] Last = new long[Zones + 1];
            public int Seat;

            public bool Betted { get { return Confirmed.Any(v => v > 0); } }
        }

        private sealed class Hand
        {
            public int Location;
            public int[] Cards;
            public int Point;
            public bool Triple;
            public int IsWin;

            public int Score { get { return Triple ? 100 + Cards[0] / 4 : Point; } }
        }

        private readonly MinigameServerHub hub;
        private readonly object gate = new object();
        private readonly Random random = new Random();
        private readonly Dictionary<long, Player> players = new Dictionary<long, Player>();
        private readonly Account[] seats = new Account[Seats + 1];
        /// <summary>Finished sessions, newest first: the hands and each player's results.</summary>
        private readonly List<(long id, List<object> hands, Dictionary<long, List<object>> results)> rounds = new List<(long, List<object>, Dictionary<long, List<object>>)>();
        private readonly List<object> jackpotWins = new List<object>();
        private readonly Timer timer;
        private long sessionId = 1;
        private int status = Betting;
        private DateTime phaseEnd;
        private long jackpot = JackpotBase;
        private TimeSpan bettingTime = TimeSpan.FromSeconds(30);
        private TimeSpan waitingTime = TimeSpan.FromSeconds(10);

        /// <summary>Confirms each bet as it is placed, without Tc_FinishBet.</summary>
        public bool AutoConfirm;

        internal ThreeCardTable(MinigameServerHub hub)
        {
            this.hub = hub;
            phaseEnd = DateTime.UtcNow + bettingTime;
            timer = new Timer(_ => Tick(), null, TimeSpan.FromMilliseconds(100), TimeSpan.FromMilliseconds(100));
        }

        /// <summary>Sets the phase lengths; the phase under way ends no later than its new length.</summary>
        public void SetTimes(TimeSpan betting, TimeSpan waiting)
        {
            lock (gate)
            {
                bettingTime = betting;
                waitingTime = waiting;
                DateTime latest = DateTime.UtcNow + (status == Betting ? betting : waiting);
                if (phaseEnd > latest) phaseEnd = latest;
            }
        }

        public long SessionId { get { lock (gate) return sessionId; } }

        /// <summary>A player entered the room: the table's state goes to that connection.</summary>
        public void Join(string connectionId, Account account)
        {
            lock (gate)
            {
                hub.SendTo(connectionId, "Tc_Session", Session());
                hub.SendTo(connectionId, "Tc_SetRoomInfo", RoomInfo(null));
                hub.SendTo(connectionId, "Tc_SetVipPosition", SeatRows());
                hub.SendTo(connectionId, "Tc_History", rounds.Select(r => new { Key = r.id, Value = r.hands }).ToList());
                hub.SendTo(connectionId, "Tc_Jackpot", new { j = jackpot, r = 1 });
                if (account != null) hub.SendTo(connectionId, "Tc_SetBet", BetData(PlayerOf(account)));
            }
        }

        public long Sit(Account account, int position)
        {
            if (account == null) return StandInServer.NotLoggedIn;
            if (position < 1 || position > Seats) return StandInServer.BadInput;
            lock (gate)
            {
                if (seats[position] != null) return MinigameServerHub.SeatTaken;
                Player p = PlayerOf(account);
                if (p.Seat != 0) return MinigameServerHub.AlreadySeated;
                if (hub.Server.Bank.Change(account, a => a.ZonBalance) < VipMinBalance) return StandInServer.NotEnough;
                seats[position] = account;
                p.Seat = position;
                hub.SendToGroup(MinigameServerHub.ThreeCardGroup, "Tc_SetVipPosition", SeatRows());
                return position;
            }
        }

        public long StandUp(Account account)
        {
            if (account == null) return StandInServer.NotLoggedIn;
            lock (gate)
            {
                Player p = PlayerOf(account);
                if (p.Seat == 0) return MinigameServerHub.NotSeated;
                seats[p.Seat] = null;
                p.Seat = 0;
                hub.SendToGroup(MinigameServerHub.ThreeCardGroup, "Tc_SetVipPosition", SeatRows());
                return 0;
            }
        }

        /// <summary>Takes a bet on a zone: the zone's bet of the player so far, or the reason why not.</summary>
        public long Bet(Account account, int zone, int chipIndex, long amount)
        {
            if (account == null) return StandInServer.NotLoggedIn;
            if (zone < 1 || zone > Zones || amount < MinBet) return StandInServer.BadInput;
            lock (gate)
            {
                if (status != Betting) return MinigameServerHub.NotBettingTime;
                bool taken = hub.Server.Bank.Change(account, a =>
                {
                    if (a.ZonBalance < amount) return false;
                    hub.Server.Record(a, "Ba Cây", -amount, 0, GameId, 0, "#" + sessionId);
                    return true;
                });
                if (!taken) return StandInServer.NotEnough;
                Player p = PlayerOf(account);
                p.Pending[zone] += amount;
                if (AutoConfirm) ConfirmPending(p, zone, chipIndex);
                else SendBet(p);
                return p.Pending[zone] + p.Confirmed[zone];
            }
        }

        /// <summary>Confirms the player's waiting bets on a zone, or on every zone for 0.</summary>
        public long Confirm(Account account, int zone)
        {
            if (account == null) return StandInServer.NotLoggedIn;
            lock (gate)
            {
                if (status != Betting) return MinigameServerHub.NotBettingTime;
                Player p = PlayerOf(account);
                ConfirmPending(p, zone, 0);
                return p.Confirmed.Sum();
            }
        }

        /// <summary>Gives back the player's bets that are not confirmed yet.</summary>
        public long CancelPending(Account account)
        {
            if (account == null) return StandInServer.NotLoggedIn;
            lock (gate)
            {
                Player p = PlayerOf(account);
                long back = Refund(p, "Ba Cây hủy cược");
                SendBet(p);
                return back;
            }
        }

        /// <summary>Places again the bets that the player had confirmed in the last session.</summary>
        public long Rebet(Account account)
        {
            if (account == null) return StandInServer.NotLoggedIn;
            lock (gate)
            {
                if (status != Betting) return MinigameServerHub.NotBettingTime;
                Player p = PlayerOf(account);
                long total = p.Last.Sum();
                if (total == 0) return MinigameServerHub.NothingToRebet;
                bool taken = hub.Server.Bank.Change(account, a =>
                {
                    if (a.ZonBalance < total) return false;
                    hub.Server.Record(a, "Ba Cây", -total, 0, GameId, 0, "#" + sessionId);
                    return true;
                });
                if (!taken) return StandInServer.NotEnough;
                for (int z = 1; z <= Zones; z++) p.Pending[z] += p.Last[z];
                if (AutoConfirm) ConfirmPending(p, 0, 0);
                else SendBet(p);
                return total;
            }
        }

        public List<object> AccountResult(Account account, long session)
        {
            lock (gate)
            {
                var r = rounds.FirstOrDefault(x => x.id == session);
                return r.results != null && r.results.TryGetValue(account.AccountID, out List<object> list) ? list : new List<object>();
            }
        }

        /// <summary>The sessions in which a zone's three of a kind won the jackpot, newest first.</summary>
        public List<object> JackpotWins()
        {
            lock (gate) return jackpotWins.ToList();
        }

        public object Session()
        {
            lock (gate)
            {
                int remain = Math.Max(0, (int)Math.Ceiling((phaseEnd - DateTime.UtcNow).TotalSeconds));
                return new { i = sessionId, s = status, w = status == Waiting ? remain : 0, b = status == Betting ? remain : 0, n = sessionId + 1 };
            }
        }

        private void Tick()
        {
            lock (gate)
            {
                if (DateTime.UtcNow < phaseEnd) return;
                try
                {
                    if (status == Betting) Finish();
                    else Next();
                }
                catch (Exception ex)
                {
                    hub.Server.Report("Three Card: " + ex.Message);
                }
            }
        }

        /// <summary>Ends the betting: waiting bets go back, the cards are dealt, and the zones are paid.</summary>
        private void Finish()
        {
            foreach (Player p in players.Values)
            {
                if (Refund(p, "Ba Cây hoàn cược") > 0)
                {
                    hub.SendToAccount(p.Account.AccountID, "Tc_ClientMessage", new { c = MinigameServerHub.Unconfirmed });
                    SendBet(p);
                }
            }

            int[] deck = Enumerable.Range(0, 52).OrderBy(_ => random.Next()).ToArray();
            var hands = new List<Hand>();
            for (int l = 0; l <= Zones; l++)
            {
                int[] cards = deck.Skip(l * 3).Take(3).ToArray();
                hands.Add(new Hand
                {
                    Location = l,
                    Cards = cards,
                    Point = cards.Sum(c => c / 4 + 1 >= 10 ? 0 : c / 4 + 1) % 10,
                    Triple = cards.All(c => c / 4 == cards[0] / 4),
                });
            }
            Hand dealer = hands[Dealer];
            foreach (Hand h in hands.Skip(1)) h.IsWin = h.Score > dealer.Score ? 1 : 0;

            long confirmed = players.Values.Sum(p => p.Confirmed.Sum());
            jackpot += confirmed * JackpotShare / 100;
            var jackpotPrize = new long[Zones + 1];
            foreach (Hand h in hands.Skip(1).Where(h => h.Triple))
            {
                long zoneBets = players.Values.Sum(p => p.Confirmed[h.Location]);
                if (zoneBets == 0) continue;
                jackpotPrize[h.Location] = jackpot;
                jackpotWins.Insert(0, new
                {
                    i = sessionId, l = h.Location, c = "Sáp " + Ranks[h.Cards[0] / 4],
                    a = players.Values.Count(p => p.Confirmed[h.Location] > 0), b = zoneBets, p = jackpot,
                });
                jackpot = JackpotBase;
            }

            List<object> handRows = hands.Select(h => (object)new
            {
                i = sessionId, l = h.Location,
                c = string.Join(" ", h.Cards.Select(c => Ranks[c / 4] + Suits[c % 4])),
                d = string.Join(",", h.Cards),
                p = h.Triple ? 10 : h.Point, w = h.IsWin, j = h.Triple && h.Location != Dealer ? 1 : 0,
            }).ToList();

            var results = new Dictionary<long, List<object>>();
            var vipResults = new List<object>();
            foreach (Player p in players.Values.Where(p => p.Betted))
            {
                var list = new List<object>();
                long paid = 0;
                for (int z = 1; z <= Zones; z++)
                {
                    long bet = p.Confirmed[z];
                    if (bet == 0) continue;
                    long zoneBets = players.Values.Sum(x => x.Confirmed[z]);
                    long prize = hands[z].IsWin == 1 ? 2 * bet : 0;
                    long share = jackpotPrize[z] == 0 ? 0 : (long)((decimal)jackpotPrize[z] * bet / zoneBets);
                    paid += prize + share;
                    list.Add(new { a = p.Account.AccountID, n = p.Account.Username, t = 1, l = z, b = bet, zo = bet, ze = 0, p = prize, j = share });
                }
                hub.Server.Bank.Change(p.Account, a =>
                {
                    if (paid > 0) hub.Server.Record(a, "Ba Cây thắng", paid, 0, GameId, 0, "#" + sessionId);
                    a.Winnings += Math.Max(0, paid - p.Confirmed.Sum());
                    return 0;
                });
                results[p.Account.AccountID] = list;
                if (p.Seat != 0) vipResults.AddRange(list);
                p.Last = p.Confirmed;
                p.Confirmed = new long[Zones + 1];
            }
            foreach (Player p in players.Values.Where(p => !results.ContainsKey(p.Account.AccountID))) p.Last = new long[Zones + 1];

            rounds.Insert(0, (sessionId, handRows, results));
            if (rounds.Count > HistoryKept) rounds.RemoveAt(rounds.Count - 1);
            status = Waiting;
            phaseEnd = DateTime.UtcNow + waitingTime;

            string room = MinigameServerHub.ThreeCardGroup;
            hub.SendToGroup(room, "Tc_ResultRandom", handRows);
            foreach (var r in results) hub.SendToAccount(r.Key, "Tc_AccountResult", r.Value);
            if (vipResults.Count > 0) hub.SendToGroup(room, "Tc_Vip_AccountResult", vipResults);
            hub.SendToGroup(room, "Tc_Jackpot", new { j = jackpot, r = 1 });
            hub.SendToGroup(room, "Tc_History", rounds.Select(r => new { Key = r.id, Value = r.hands }).ToList());
            hub.SendToGroup(room, "Tc_Session", Session());
        }

        /// <summary>Opens the next session.</summary>
        private void Next()
        {
            sessionId++;
            status = Betting;
            phaseEnd = DateTime.UtcNow + bettingTime;
            string room = MinigameServerHub.ThreeCardGroup;
            hub.SendToGroup(room, "Tc_Session", Session());
            hub.SendToGroup(room, "Tc_SetRoomInfo", RoomInfo(null));
        }

        private Player PlayerOf(Account account)
        {
            if (!players.TryGetValue(account.AccountID, out Player p)) players[account.AccountID] = p = new Player { Account = account };
            return p;
        }

        /// <summary>Confirms waiting bets; the room sees what each zone took, under the chip's index.</summary>
        private void ConfirmPending(Player p, int zone, int chipIndex)
        {
            var changed = new Dictionary<int, long>[Zones + 1];
            for (int z = 1; z <= Zones; z++)
            {
                changed[z] = new Dictionary<int, long>();
                if ((zone != 0 && z != zone) || p.Pending[z] == 0) continue;
                changed[z][chipIndex] = p.Pending[z];
                p.Confirmed[z] += p.Pending[z];
                p.Pending[z] = 0;
            }
            SendBet(p);
            hub.SendToGroup(MinigameServerHub.ThreeCardGroup, "Tc_SetRoomInfo", RoomInfo(changed));
        }

        private long Refund(Player p, string service)
        {
            long back = p.Pending.Sum();
            if (back == 0) return 0;
            hub.Server.Bank.Change(p.Account, a => hub.Server.Record(a, service, back, 0, GameId, 0, "#" + sessionId));
            p.Pending = new long[Zones + 1];
            return back;
        }

        /// <summary>The player's bets go to the player, and to the room when the player sits in a VIP seat.</summary>
        private void SendBet(Player p)
        {
            object data = BetData(p);
            if (p.Seat != 0) hub.SendToGroup(MinigameServerHub.ThreeCardGroup, "Tc_SetBet", data);
            else hub.SendToAccount(p.Account.AccountID, "Tc_SetBet", data);
        }

        private static object BetData(Player p)
        {
            return new
            {
                a = p.Account.AccountID, n = p.Account.Username, v = p.Seat, b = p.Betted,
                bi = Enumerable.Range(1, Zones).Select(z => new { l = z, zo = p.Confirmed[z], ze = 0, nzo = p.Pending[z], nze = 0 }).ToList(),
            };
        }

        private object RoomInfo(Dictionary<int, long>[] changed)
        {
            return new
            {
                a = AutoConfirm, i = sessionId,
                l = Enumerable.Range(1, Zones).Select(z => new
                {
                    l = z,
                    ta = players.Values.Count(p => p.Confirmed[z] > 0),
                    tc = changed == null ? new Dictionary<int, long>() : changed[z],
                    zo = players.Values.Sum(p => p.Confirmed[z]),
                    ze = 0,
                }).ToList(),
                o = hub.GroupMembers(MinigameServerHub.ThreeCardGroup).Count,
            };
        }

        private List<object> SeatRows()
        {
            var list = new List<object>();
            for (int s = 1; s <= Seats; s++)
                if (seats[s] != null) list.Add(new { a = seats[s].AvatarID, id = seats[s].AccountID, n = seats[s].Username, p = s });
            return list;
        }
    }
}
