// Stand-in game backend: the Tai Xiu table of the mini-game hub. Two rooms, bet type 1 in Zon and
// 2 in Zeni, share one session on the server's clock: the betting time, then three dice drawn by
// the table's random generator, then the waiting time while the result shows. Xiu (location 1)
// wins on 3 to 10, Tai (location 2) on 11 to 18. In each room the larger side is balanced against
// the smaller: what it holds over is refunded, in proportion to each bet. A winning bet is paid
// twice what stayed in play.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace GameServer
{
    public sealed class TaiXiuTable
    {
        public const int Xiu = 1;
        public const int Tai = 2;
        public const int Betting = 1;
        public const int Waiting = 2;
        public const long MinBet = 1000;
        public const int HistoryKept = 200;
        public const int HistoryPushed = 20;
        public const int GameId = 103;

        public sealed class Stake
        {
            public Account Account;
            public int Type;
            public int Location;
            public long Value;
            public long Refund;
            public long Prize;
            public DateTime Created;
        }

        public sealed class Round
        {
            public long Id;
            public int Dice1, Dice2, Dice3;
            public int Win;
            public List<Stake> Bets;

            public int Sum { get { return Dice1 + Dice2 + Dice3; } }
        }

        private readonly MinigameServerHub hub;
        private readonly object gate = new object();
        private readonly Random random = new Random();
        private readonly List<Stake> bets = new List<Stake>();
        /// <summary>Finished sessions, newest first.</summary>
        private readonly List<Round> rounds = new List<Round>();
        private readonly Timer timer;
        private long sessionId = 1;
        private int status = Betting;
        private DateTime phaseEnd;
        private TimeSpan bettingTime = TimeSpan.FromSeconds(50);
        private TimeSpan waitingTime = TimeSpan.FromSeconds(15);

        internal TaiXiuTable(MinigameServerHub hub)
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
        public int Status { get { lock (gate) return status; } }

        public object Session()
        {
            lock (gate)
            {
                int remain = Math.Max(0, (int)Math.Ceiling((phaseEnd - DateTime.UtcNow).TotalSeconds));
                return new { i = sessionId, s = status, w = status == Waiting ? remain : 0, b = status == Betting ? remain : 0, n = sessionId + 1 };
            }
        }

        public List<object> Rooms()
        {
            lock (gate)
            {
                return new[] { 1, 2 }.Select(t => (object)new
                {
                    i = sessionId, t,
                    a1 = Accounts(t, Xiu), b1 = Total(t, Xiu),
                    a2 = Accounts(t, Tai), b2 = Total(t, Tai),
                }).ToList();
            }
        }

        public List<object> History(int count)
        {
            lock (gate) return rounds.Take(count).Select(HistoryRow).ToList();
        }

        public object CurrentResult()
        {
            lock (gate) return status == Waiting && rounds.Count > 0 ? ResultRow(rounds[0]) : null;
        }

        /// <summary>Places a bet in the current session: 1, or the reason why not.</summary>
        public long Bet(Account account, int type, int location, long amount)
        {
            if (account == null) return StandInServer.NotLoggedIn;
            if ((type != 1 && type != 2) || (location != Xiu && location != Tai) || amount < MinBet) return StandInServer.BadInput;
            lock (gate)
            {
                if (status != Betting) return MinigameServerHub.NotBettingTime;
                if (bets.Any(b => b.Account == account && b.Type == type && b.Location != location)) return MinigameServerHub.BothSides;
                long balance = hub.Server.Bank.Change(account, a =>
                {
                    if ((type == 1 ? a.ZonBalance : a.ZeniBalance) < amount) return -1L;
                    hub.Server.Record(a, "Tài Xỉu", type == 1 ? -amount : 0, type == 2 ? -amount : 0, GameId, 0, "#" + sessionId);
                    return type == 1 ? a.ZonBalance : a.ZeniBalance;
                });
                if (balance < 0) return StandInServer.NotEnough;
                bets.Add(new Stake { Account = account, Type = type, Location = location, Value = amount, Created = DateTime.Now });
                List<object> mine = bets.Where(b => b.Account == account).Select(BetRow).ToList();
                hub.SendToAccount(account.AccountID, "Ld_SetBet", mine, amount, balance);
                hub.SendToGroup(MinigameServerHub.TaiXiuGroup, "Ld_CurrentRooms", Rooms());
                return StandInServer.Ok;
            }
        }

        /// <summary>The account's bets of a finished session, with what each paid.</summary>
        public List<object> AccountResult(Account account, long session)
        {
            lock (gate)
            {
                Round r = rounds.FirstOrDefault(x => x.Id == session);
                return r == null ? new List<object>() : r.Bets.Where(b => b.Account == account).Select(DetailRow).ToList();
            }
        }

        /// <summary>Every bet of a session in one room (the current one too), as the bet details show them.</summary>
        public object BetDetails(long session, int type)
        {
            lock (gate)
            {
                IEnumerable<Stake> list = session == sessionId ? bets : rounds.FirstOrDefault(x => x.Id == session)?.Bets ?? new List<Stake>();
                return new { g = session, l = list.Where(b => b.Type == type).Select(DetailRow).ToList() };
            }
        }

        /// <summary>The last sessions from one id to another, oldest first, in two windows, with how often each side won.</summary>
        public object Statistics(int count1, int count2, long from, long to)
        {
            lock (gate)
            {
                List<Round> range = rounds.Where(r => r.Id >= from && r.Id <= to).ToList();
                List<Round> first = range.Take(count1).Reverse().ToList();
                List<Round> second = range.Take(count2).Reverse().ToList();
                return new
                {
                    Type1 = first.Select(HistoryRow).ToList(),
                    Type1Location1 = first.Count(r => r.Win == Xiu),
                    Type1Location2 = first.Count(r => r.Win == Tai),
                    Type2 = second.Select(HistoryRow).ToList(),
                    Type2Location1 = second.Count(r => r.Win == Xiu),
                    Type2Location2 = second.Count(r => r.Win == Tai),
                };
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
                    hub.Server.Report("Tai Xiu: " + ex.Message);
                }
            }
        }

        /// <summary>Ends the betting: the dice, the refunds of the larger sides, then the payouts.</summary>
        private void Finish()
        {
            var round = new Round
            {
                Id = sessionId,
                Dice1 = random.Next(1, 7), Dice2 = random.Next(1, 7), Dice3 = random.Next(1, 7),
                Bets = bets.ToList(),
            };
            round.Win = round.Sum <= 10 ? Xiu : Tai;
            foreach (int type in new[] { 1, 2 })
            {
                long xiu = Total(type, Xiu), tai = Total(type, Tai);
                int larger = xiu > tai ? Xiu : Tai;
                long over = Math.Abs(xiu - tai), total = Math.Max(xiu, tai);
                foreach (Stake b in round.Bets.Where(b => b.Type == type))
                {
                    if (b.Location == larger && over > 0) b.Refund = (long)((decimal)b.Value * over / total);
                    if (b.Location == round.Win) b.Prize = 2 * (b.Value - b.Refund);
                }
            }
            rounds.Insert(0, round);
            if (rounds.Count > HistoryKept) rounds.RemoveAt(rounds.Count - 1);
            status = Waiting;
            phaseEnd = DateTime.UtcNow + waitingTime;

            hub.SendToGroup(MinigameServerHub.TaiXiuGroup, "Ld_ResultRandom", ResultRow(round));
            foreach (var group in round.Bets.GroupBy(b => b.Account))
            {
                Account a = group.Key;
                foreach (var byType in group.GroupBy(b => b.Type))
                {
                    int type = byType.Key;
                    long back = byType.Sum(b => b.Refund), prize = byType.Sum(b => b.Prize);
                    hub.Server.Bank.Change(a, x =>
                    {
                        if (back > 0) hub.Server.Record(x, "Tài Xỉu hoàn tiền", type == 1 ? back : 0, type == 2 ? back : 0, GameId, 0, "#" + round.Id);
                        if (prize > 0) hub.Server.Record(x, "Tài Xỉu thắng", type == 1 ? prize : 0, type == 2 ? prize : 0, GameId, 0, "#" + round.Id);
                        if (type == 1) x.Winnings += Math.Max(0, prize - byType.Sum(b => b.Value - b.Refund));
                        return 0;
                    });
                    if (back > 0)
                    {
                        object room = new { i = round.Id, t = type, a1 = Accounts(type, Xiu), b1 = Total(type, Xiu), a2 = Accounts(type, Tai), b2 = Total(type, Tai) };
                        hub.SendToAccount(a.AccountID, "Ld_EndRefund", room, byType.Where(b => b.Refund > 0).Select(DetailRow).ToList());
                    }
                }
                hub.SendToAccount(a.AccountID, "Ld_AccountResult", group.Select(DetailRow).ToList());
            }
            hub.SendToGroup(MinigameServerHub.TaiXiuGroup, "Ld_History", rounds.Take(HistoryPushed).Select(HistoryRow).ToList());
            hub.SendToGroup(MinigameServerHub.TaiXiuGroup, "Ld_Session", Session());
        }

        /// <summary>Opens the next session.</summary>
        private void Next()
        {
            sessionId++;
            bets.Clear();
            status = Betting;
            phaseEnd = DateTime.UtcNow + bettingTime;
            hub.SendToGroup(MinigameServerHub.TaiXiuGroup, "Ld_Session", Session());
            hub.SendToGroup(MinigameServerHub.TaiXiuGroup, "Ld_CurrentRooms", Rooms());
        }

        private int Accounts(int type, int location)
        {
            return bets.Where(b => b.Type == type && b.Location == location).Select(b => b.Account).Distinct().Count();
        }

        private long Total(int type, int location)
        {
            return bets.Where(b => b.Type == type && b.Location == location).Sum(b => b.Value);
        }

        private static object HistoryRow(Round r)
        {
            return new { i = r.Id, d1 = r.Dice1, d2 = r.Dice2, d3 = r.Dice3, s = r.Sum, w = r.Win };
        }

        private static object ResultRow(Round r)
        {
            return new { i = r.Id, d1 = r.Dice1, d2 = r.Dice2, d3 = r.Dice3, w = r.Win };
        }

        private object BetRow(Stake b)
        {
            return new { t = b.Type, l = b.Location, b = b.Value, a = b.Account.AccountID, i = sessionId, c = b.Created };
        }

        private static object DetailRow(Stake b)
        {
            return new
            {
                a = b.Account.AccountID, n = b.Account.Username, l = b.Location, t = b.Type, b = b.Value,
                r = b.Refund, p = b.Prize, zo = b.Type == 1 ? b.Prize : 0, ze = b.Type == 2 ? b.Prize : 0, c = b.Created,
            };
        }
    }
}
