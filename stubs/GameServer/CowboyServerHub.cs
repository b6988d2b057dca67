// Stand-in game backend: the Cowboy slot's hub. A player joins a room (its line bet) and money
// (1 Zon, 0 Zeni); each spin takes the bet, draws the reels by CowboySlot's rules with the
// server's random generator, pays the lines and keeps the free spins, the bonus round, the
// double-up, the accumulate meter and the jackpot. Results go back as the client's pushes:
// joinGame, resultSpin, resultBonusGame(All), resultX2Game, updateJackpot, stopAutoServer,
// updateSlotAccountInfo and Message.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace GameServer
{
    /// <summary>A pending bonus round: the dealer's code, the multiplier and the shots, the last one lost.</summary>
    public class CowboyBonus
    {
        public long SpinId;
        public int Room;
        public int Money;
        public long LineBet;
        public int Dealer;
        public int Multiplier;
        public List<long> Prizes = new List<long>();
        public int Turn;
        public long Total { get { return Prizes.Sum(); } }
    }

    /// <summary>The accumulate meter of one room and money: items collected, until full or expired.</summary>
    public class CowboyMeter
    {
        public int Items;
        public long Revenue;
        public int Rate;
        public DateTime Expires;
        public long Prize;
    }

    /// <summary>A server-run auto spin: the conditions that stop it and the spins made.</summary>
    public class CowboyAuto
    {
        public int Lines;
        public List<(int condition, long value)> Conditions = new List<(int, long)>();
        public int Done;
        public Timer Timer;
    }

    /// <summary>One spin, as the history and the statistics list it.</summary>
    public class CowboySpinRecord
    {
        public long SpinId;
        public Account Account;
        public int Room;
        public int Money;
        public long LineBet;
        public int Lines;
        public long TotalBet;
        public long LinePrize;
        public long JackpotPrize;
        public long BonusPrize;
        public int BonusMultiplier;
        public long AccumulatePrize;
        public int FreeSpins;
        public string Kind;
        public List<int> Slots;
        public List<CowboyLineWin> Wins;
        public DateTime Created;
        public long Total { get { return LinePrize + BonusPrize + AccumulatePrize; } }
    }

    /// <summary>A player's place at the game: the joined room and money and what is pending.</summary>
    public class CowboySeat : SlotSeat
    {
        public int Room = 1;
        public int Money = 1;
        public int Lines = CowboySlot.MaxLines;
        public long LastPrize;
        public int FreeSpins;
        public int FreeSpinsWon;
        public int FreeSpinWins;
        public long FreeSpinPrize;
        public long FreeLineBet;
        public int FreeLines;
        public int FreeRoom;
        public int FreeMoney;
        public CowboyBonus Bonus;
        public long X2TurnId;
        public long X2Start;
        public long X2Prize;
        public int X2Step;
        public bool X2Staked;
        public CowboyAuto Auto;
        public readonly Dictionary<(int, int), CowboyMeter> Meters = new Dictionary<(int, int), CowboyMeter>();
    }

    [HubName("CowboyHub")]
    public class CowboyServerHub : SlotServerHub<CowboySeat>
    {
        public const int GameId = CowboySlot.GameId;
        public const string Service = "Cowboy";
        public const int PageSize = 10;
        public const int MaxX2Steps = 10;
        /// <summary>How long the accumulate meter keeps its items.</summary>
        public static readonly TimeSpan MeterTime = TimeSpan.FromHours(24);

        private readonly List<CowboySpinRecord> records = new List<CowboySpinRecord>();
        private long nextId = 5000;

        public CowboyServerHub() : base(GameId, CowboySlot.LineBet) { }

        #region Hub methods

        /// <summary>Joins a room (1..5) with a money (1 Zon, 0 Zeni) and answers with joinGame.</summary>
        public bool PlayNow(HubCall call, int roomId, int moneyType)
        {
            CowboySeat s = Seat(call);
            lock (s)
            {
                SettleX2(s);
                RemoveFromGroup(s.ConnectionId ?? call.ConnectionId, Group(s));
                s.ConnectionId = call.ConnectionId;
                s.Room = CowboySlot.Room(roomId);
                s.Money = moneyType == 0 ? 0 : 1;
                AddToGroup(call.ConnectionId, Group(s));
                SendTo(call.ConnectionId, "joinGame", Player(s, null, null, null, s.Auto != null));
            }
            return true;
        }

        /// <summary>
        /// A spin on the first lines of the joined room; while free spins remain it is one of them.
        /// The arguments come as GameController sends them: the lines, then the room.
        /// </summary>
        public bool Spin(HubCall call, int lines, int roomId)
        {
            CowboySeat s = Joined(call);
            lock (s)
            {
                if (s.Auto != null) return false;
                s.Lines = Math.Min(Math.Max(lines, 1), CowboySlot.MaxLines);
                object result = Play(s, false, false);
                if (result == null) return false;
                SendTo(s.ConnectionId, "resultSpin", result);
            }
            return true;
        }

        /// <summary>A spin paid by a free ticket of the joined room, on all lines.</summary>
        public bool SpinForTicket(HubCall call)
        {
            CowboySeat s = Joined(call);
            lock (s)
            {
                if (s.Auto != null) return false;
                object result = Play(s, true, false);
                if (result == null) return false;
                SendTo(s.ConnectionId, "resultSpin", result);
            }
            return true;
        }

        /// <summary>The pick of a hat: answers with the step and the dealer's code (resultBonusGame).</summary>
        public bool PlayBonusGame(HubCall call, int step)
        {
            CowboySeat s = Joined(call);
            lock (s)
            {
                CowboyBonus b = s.Bonus;
                if (b == null) return false;
                b.Turn = Math.Max(b.Turn, Math.Min(Math.Max(step, 1), b.Prizes.Count));
                SendTo(s.ConnectionId, "resultBonusGame", BonusData(s, b, false));
            }
            return true;
        }

        /// <summary>Ends the bonus round: pays what its shots won and answers with resultBonusGameAll.</summary>
        public bool PlayBonusGameAll(HubCall call)
        {
            CowboySeat s = Joined(call);
            lock (s)
            {
                CowboyBonus b = s.Bonus;
                if (b == null) return false;
                FinishBonus(s);
                SendTo(s.ConnectionId, "resultBonusGameAll", BonusData(s, b, true));
            }
            return true;
        }

        /// <summary>A double-up pick of a card (1 or 2): the first one stakes the win; a card is drawn, and the pick doubles the stake when it is that card, else loses it.</summary>
        public bool PlayX2Game(HubCall call, int selected)
        {
            CowboySeat s = Joined(call);
            lock (s)
            {
                if (s.X2Start <= 0 || s.FreeSpins > 0 || s.Bonus != null || s.X2Step >= MaxX2Steps) return false;
                if (!s.X2Staked)
                {
                    if (Balance(s.Account, s.Money) < s.X2Start) return false;
                    Pay(s, s.Money, -s.X2Start, "Cowboy x2", "#" + s.X2TurnId);
                    s.X2Staked = true;
                }
                s.X2Step++;
                bool win = DrawnCard(selected);
                s.X2Prize = win ? s.X2Prize * 2 : 0;
                bool stop = !win;
                var data = X2Data(s, stop);
                if (stop) ClearX2(s);
                SendTo(s.ConnectionId, "resultX2Game", data);
            }
            return true;
        }

        /// <summary>Ends the double-up, paying the prize reached, and sends the balances (updateSlotAccountInfo).</summary>
        public bool StopX2Game(HubCall call)
        {
            CowboySeat s = Joined(call);
            lock (s)
            {
                SettleX2(s);
                SendTo(s.ConnectionId, "updateSlotAccountInfo", SlotInfo(s));
            }
            return true;
        }

        /// <summary>Plays on with the other money: true for money type 1 (Zon), as PlayNow names it.</summary>
        public bool ChangeMoney(HubCall call, bool type)
        {
            CowboySeat s = Joined(call);
            lock (s)
            {
                RemoveFromGroup(s.ConnectionId, Group(s));
                s.Money = type ? 1 : 0;
                AddToGroup(s.ConnectionId, Group(s));
            }
            return true;
        }

        /// <summary>
        /// Starts a server-run auto spin from the client's AutoServerConfig (JSON): spins follow at
        /// AutoInterval until one of its conditions holds, which ends it with stopAutoServer.
        /// </summary>
        public bool RegisterAuto(HubCall call, string config)
        {
            CowboySeat s = Joined(call);
            JObject json = JObject.Parse(config);
            lock (s)
            {
                if (s.Auto != null) return false;
                var auto = new CowboyAuto { Lines = Math.Min(Math.Max((int?)json["Lines"] ?? CowboySlot.MaxLines, 1), CowboySlot.MaxLines) };
                foreach (JToken c in (json["List"] as JArray) ?? new JArray())
                    auto.Conditions.Add(((int?)c["Condition"] ?? 0, (long?)c["Value"] ?? 0));
                s.Auto = auto;
                s.Lines = auto.Lines;
                auto.Timer = new Timer(_ => AutoSpin(s, auto), null, TimeSpan.FromSeconds(0.5), AutoInterval);
            }
            return true;
        }

        public bool UnregisterAuto(HubCall call)
        {
            CowboySeat s = Joined(call);
            lock (s) StopAuto(s);
            return true;
        }

        /// <summary>
        /// The jackpot of a room and money, also sent as updateJackpot. The arguments come as
        /// GameController sends them when the player joins: the money, then the room.
        /// </summary>
        public long GetJackpot(HubCall call, int moneyType, int roomId)
        {
            int room = CowboySlot.Room(roomId), money = moneyType == 0 ? 0 : 1;
            long jackpot = Jackpot(room, money);
            SendTo(call.ConnectionId, "updateJackpot", JackpotData(room, money, jackpot));
            return jackpot;
        }

        public override void OnDisconnected(HubClient client)
        {
            CowboySeat s = SeatOn(client.Id);
            if (s == null) return;
            lock (s)
            {
                StopAuto(s);
                SettleX2(s);
                FinishBonus(s);
                s.ConnectionId = null;
            }
        }

        #endregion

        #region Tickets, history and statistics

        /// <summary>The player's spins, newest first, a page of PageSize.</summary>
        public object History(Account a, int page)
        {
            List<CowboySpinRecord> mine;
            lock (records) mine = records.Where(r => r.Account == a).Reverse().ToList();
            return new
            {
                total = mine.Count,
                results = Page(mine, page).Select(r => new
                {
                    sessionID = r.SpinId,
                    accountID = r.Account.AccountID,
                    nickname = r.Account.Username,
                    totalLines = r.Lines,
                    moneyType = r.Money,
                    betValue = r.LineBet,
                    roomID = r.Room,
                    totalBetValue = r.TotalBet,
                    totalPayLineValue = r.LinePrize - r.JackpotPrize,
                    totalBonusValue = r.BonusPrize,
                    totalJackpotValue = r.JackpotPrize,
                    totalFreeSpins = r.FreeSpins,
                    totalPrizeValue = r.Total,
                    zonPrizeValue = r.Money == 1 ? r.Total : 0,
                    zeniPrizeValue = r.Money == 0 ? r.Total : 0,
                    totalAccumulate = r.AccumulatePrize,
                    prizeLines = LineData(r),
                    slotsData = string.Join(",", r.Slots),
                    prizesData = PrizeData(r),
                    description = Description(r),
                    createdDate = Date(r.Created),
                }).ToList(),
            };
        }

        /// <summary>Everyone's wins of a type, newest first: 1 jackpots, 2 big wins, 3 bonus rounds.</summary>
        public object Statistics(int type, int page)
        {
            List<CowboySpinRecord> list;
            lock (records)
                list = records.Where(r => type == 1 ? r.JackpotPrize > 0
                    : type == 2 ? r.LinePrize >= CowboySlot.BigWin * r.LineBet
                    : r.BonusPrize > 0).Reverse().ToList();
            return new
            {
                total = list.Count,
                results = Page(list, page).Select(r => new
                {
                    spinID = r.SpinId,
                    accountID = r.Account.AccountID,
                    nickname = r.Account.Username,
                    slotsData = string.Join(",", r.Slots),
                    prizeData = PrizeData(r),
                    lineData = LineData(r),
                    roomID = r.Room,
                    totalPrizeValue = type == 1 ? r.JackpotPrize : type == 2 ? r.LinePrize : r.BonusPrize,
                    createdDate = Date(r.Created),
                    description = type == 3 ? "Bonus x" + r.BonusMultiplier : Description(r),
                }).ToList(),
            };
        }

        private static IEnumerable<CowboySpinRecord> Page(List<CowboySpinRecord> list, int page)
        {
            return list.Skip((Math.Max(page, 1) - 1) * PageSize).Take(PageSize);
        }

        private static string Date(DateTime d) { return d.ToString("yyyy-MM-ddTHH:mm:ss"); }

        private static string LineData(CowboySpinRecord r) { return string.Join(";", r.Wins.Select(w => w.LineID)); }

        private static string PrizeData(CowboySpinRecord r) { return string.Join(";", r.Wins.Select(w => w.Symbol + "x" + w.Count)); }

        private static string Description(CowboySpinRecord r)
        {
            var parts = new List<string> { r.Kind };
            if (r.JackpotPrize > 0) parts.Add("Nổ hũ");
            else if (r.LinePrize >= CowboySlot.BigWin * r.LineBet) parts.Add("Thắng lớn");
            if (r.BonusPrize > 0) parts.Add("Bonus x" + r.BonusMultiplier);
            if (r.FreeSpins > 0) parts.Add("+" + r.FreeSpins + " lượt miễn phí");
            if (r.AccumulatePrize > 0) parts.Add("Tích lũy");
            return string.Join(", ", parts);
        }

        #endregion

        #region Spin

        /// <summary>
        /// One spin of the seat: a free spin while some remain, else a ticket's or a paid one. Null
        /// when it cannot be played, which the player is told by a Message.
        /// </summary>
        private object Play(CowboySeat s, bool ticket, bool auto)
        {
            FinishBonus(s);
            bool free = s.FreeSpins > 0;
            int room = free ? s.FreeRoom : s.Room, money = free ? s.FreeMoney : s.Money;
            long lineBet = free ? s.FreeLineBet : CowboySlot.LineBet(room);
            int lines = free ? s.FreeLines : ticket ? CowboySlot.MaxLines : s.Lines;
            long totalBet = free || ticket ? 0 : lines * lineBet;
            long spinId = Interlocked.Increment(ref nextId);
            if (ticket && !free && !Server.UseFreeTicket(s.Account, GameId, room))
            {
                Message(s, "Bạn không còn vé miễn phí ở phòng này.", 0);
                return null;
            }
            if (totalBet > 0 && Balance(s.Account, money) < totalBet)
            {
                Message(s, "Số dư không đủ để quay.", 0);
                return null;
            }
            SettleX2(s);
            if (totalBet > 0)
            {
                Pay(s, money, -totalBet, Service, "#" + spinId);
                AddJackpot(room, money, totalBet / 100);
            }

            List<int> slots;
            lock (draw) slots = CowboySlot.Draw(Random);
            CowboyOutcome outcome = CowboySlot.Evaluate(slots, lines, lineBet);
            var record = new CowboySpinRecord
            {
                SpinId = spinId, Account = s.Account, Room = room, Money = money, LineBet = lineBet, Lines = lines, TotalBet = totalBet,
                Kind = free ? "Lượt miễn phí" : ticket ? "Vé miễn phí" : "Quay", Slots = slots, Wins = outcome.Lines, Created = DateTime.Now,
            };
            if (outcome.Jackpot)
            {
                record.JackpotPrize = Jackpot(room, money);
                SetJackpot(room, money, lineBet * 5000);
            }
            record.LinePrize = outcome.LinePrize + record.JackpotPrize;
            s.LastPrize = record.LinePrize;
            if (free)
            {
                s.FreeSpins--;
                s.FreeSpinPrize += record.LinePrize;
                if (record.LinePrize > 0) s.FreeSpinWins++;
            }
            else if (record.LinePrize > 0)
            {
                Pay(s, money, record.LinePrize, Service + " thắng", "#" + spinId);
            }

            bool freeWon = false;
            CowboyBonus bonus = null;
            if (!free)
            {
                if (outcome.FreeSpins > 0)
                {
                    freeWon = true;
                    record.FreeSpins = outcome.FreeSpins;
                    s.FreeSpins = s.FreeSpinsWon = outcome.FreeSpins;
                    s.FreeSpinWins = 0;
                    s.FreeSpinPrize = 0;
                    s.FreeLineBet = lineBet;
                    s.FreeLines = lines;
                    s.FreeRoom = room;
                    s.FreeMoney = money;
                }
                if (outcome.Bonus) bonus = s.Bonus = NewBonus(spinId, room, money, lineBet);
            }
            CowboyMeter meter = Meter(s, room, money);
            bool item = totalBet > 0 && outcome.AccumulateItem;
            if (item)
            {
                if (meter.Items == 0)
                {
                    meter.Expires = DateTime.Now + MeterTime;
                    lock (draw) meter.Rate = 3 + Random.Next(4);
                }
                meter.Items++;
                meter.Revenue = totalBet;
                if (meter.Items == CowboySlot.AccumulateItems)
                {
                    meter.Prize = meter.Revenue * meter.Rate;
                    record.AccumulatePrize = meter.Prize;
                    Pay(s, money, meter.Prize, Service + " tích lũy", "#" + spinId);
                }
            }
            if (money == 1 && totalBet > 0 && record.LinePrize > 0 && !outcome.Jackpot && !freeWon && bonus == null)
            {
                s.X2TurnId = spinId;
                s.X2Start = s.X2Prize = record.LinePrize;
                s.X2Step = 0;
                s.X2Staked = false;
            }
            if (auto && bonus != null)
            {
                record.BonusMultiplier = bonus.Multiplier;
                record.BonusPrize = bonus.Total;
                FinishBonus(s);
            }
            else if (bonus != null)
            {
                record.BonusMultiplier = bonus.Multiplier;
            }

            object result = Player(s, Spin(s, record, outcome, freeWon, item), bonus, s.X2Start > 0 ? s : null, auto);
            if (meter.Items >= CowboySlot.AccumulateItems) s.Meters.Remove((room, money));
            if (free && s.FreeSpins == 0 && s.FreeSpinPrize > 0)
            {
                // The free spins' wins are paid together, once the last one is played.
                Pay(s, money, s.FreeSpinPrize, Service + " lượt miễn phí", "#" + spinId);
            }
            lock (records) records.Add(record);
            if (totalBet > 0) SendToGroup(Group(room, money), "updateJackpot", JackpotData(room, money, Jackpot(room, money)));
            if (record.JackpotPrize > 0 || record.LinePrize >= CowboySlot.BigWin * lineBet)
            {
                string text = s.Account.Username + (record.JackpotPrize > 0 ? " nổ hũ " : " thắng lớn ") + Amount(record.LinePrize);
                SendToAll("Message", new { Content = text, Id = spinId }, 1, new { RoomID = room, MoneyType = money, LineData = LineData(record) });
                (Host.Find("chatHub") as ChatServerHub)?.Notify(GameId, s.Account.Username, room, record.LinePrize);
            }
            return result;
        }

        private object Spin(CowboySeat s, CowboySpinRecord r, CowboyOutcome outcome, bool freeWon, bool item)
        {
            return new
            {
                SpinID = r.SpinId,
                Slots = r.Slots,
                PrizeLines = outcome.Lines.Select(w => new { LineID = w.LineID, PrizeID = w.Symbol, PrizeValue = (int)Math.Min(w.Prize, int.MaxValue), Items = new Dictionary<string, int> { { "Count", w.Count } } }).ToList(),
                IsAccumulate = item,
                GameStatus = true,
                IsJackpot = r.JackpotPrize > 0,
                RoomID = r.Room,
                AccountID = s.Account.AccountID,
                TotalLine = r.Lines,
                MoneyType = r.Money,
                TotalBetValue = r.TotalBet,
                PayLinePrizeValue = r.LinePrize,
                ZonPrizeValue = r.Money == 1 ? r.LinePrize : 0,
                ZeniPrizeValue = r.Money == 0 ? r.LinePrize : 0,
                TicketBalance = Server.FreeTickets(s.Account, GameId, r.Room),
                Jackpot = r.JackpotPrize > 0 ? r.JackpotPrize : Jackpot(r.Room, r.Money),
                X2StartValue = s.X2Start,
                ZonBalance = s.Account.ZonBalance,
                ZeniBalance = s.Account.ZeniBalance,
                ResponseStatus = 1,
                StartBonus = s.Bonus != null ? 1 : 0,
                TotalFreeSpin = freeWon ? s.FreeSpins : 0,
                PrizesData = PrizeData(r),
                PositionData = LineData(r),
            };
        }

        /// <summary>The client's GamePlayer: the seat with its balances, and the spin's parts when there is one.</summary>
        private object Player(CowboySeat s, object spin, CowboyBonus bonus, CowboySeat x2, bool auto)
        {
            return new
            {
                MoneyType = s.Money,
                IsAutoSpinServer = auto,
                TotalAutoSpin = s.Auto == null ? 0 : AutoLeft(s.Auto),
                TotalLine = s.Lines,
                BetValue = s.FreeSpins > 0 ? s.FreeLineBet : CowboySlot.LineBet(s.Room),
                RoomID = s.FreeSpins > 0 ? s.FreeRoom : s.Room,
                ZonBalance = s.Account.ZonBalance,
                ZeniBalance = s.Account.ZeniBalance,
                AccountID = s.Account.AccountID,
                SlotInfo = SlotInfo(s),
                SpinData = spin,
                AccumulateGame = MeterData(Meter(s, s.FreeSpins > 0 ? s.FreeRoom : s.Room, s.FreeSpins > 0 ? s.FreeMoney : s.Money)),
                X2Game = X2Data(x2 ?? new CowboySeat { Account = s.Account }, false),
                BonusGame = bonus == null ? new { BonusItemsData = (object)null, ZonBalance = s.Account.ZonBalance, ZeniBalance = s.Account.ZeniBalance } : BonusData(s, bonus, false),
            };
        }

        private object SlotInfo(CowboySeat s)
        {
            return new
            {
                ZonBalance = s.Account.ZonBalance,
                ZeniBalance = s.Account.ZeniBalance,
                MoneyType = s.Money,
                RoomID = s.Room,
                BetValue = CowboySlot.LineBet(s.Room),
                Jackpot = Jackpot(s.Room, s.Money),
                LastLines = s.Lines,
                LastPrizeValue = s.LastPrize,
                X2StartValue = s.X2Start,
                FreeSpins = s.FreeSpins,
                IsFreeSpin = false,
                IsLastFreeSpin = s.FreeSpinsWon > 0 && s.FreeSpins == 0,
                TotalFreeSpins = s.FreeSpinsWon,
                CountFreeSpinWin = s.FreeSpinWins,
                TotalFreeSpinPrizeValue = s.FreeSpinPrize,
                TicketBalance = Server.FreeTickets(s.Account, GameId, s.Room),
                CanPlayX2Game = s.X2Start > 0,
                AccountID = s.Account.AccountID,
                UserName = s.Account.Username,
                Nickname = s.Account.Username,
                StartBetValue = s.LastPrize,
            };
        }

        #endregion

        #region Bonus, double-up and accumulate

        /// <summary>A bonus round: dealer 28, 29 or 30 gives the multiplier among 3-5, 2-4 or 1-3;
        /// one to five shots win 2 to 10 line bets each, times the multiplier, and the next one is lost.</summary>
        private CowboyBonus NewBonus(long spinId, int room, int money, long lineBet)
        {
            var b = new CowboyBonus { SpinId = spinId, Room = room, Money = money, LineBet = lineBet };
            lock (draw)
            {
                b.Dealer = 28 + Random.Next(3);
                b.Multiplier = (31 - b.Dealer) + Random.Next(3);
                b.Prizes.Add(0);
                int shots = 1 + Random.Next(5);
                for (int i = 0; i < shots; i++) b.Prizes.Add(lineBet * 2 * (1 + Random.Next(5)) * b.Multiplier);
                b.Prizes.Add(0);
            }
            return b;
        }

        private void FinishBonus(CowboySeat s)
        {
            CowboyBonus b = s.Bonus;
            if (b == null) return;
            s.Bonus = null;
            b.Turn = b.Prizes.Count - 1;
            if (b.Total > 0) Pay(s, b.Money, b.Total, Service + " bonus", "#" + b.SpinId);
            lock (records)
            {
                CowboySpinRecord r = records.LastOrDefault(x => x.SpinId == b.SpinId);
                if (r != null) { r.BonusPrize = b.Total; r.BonusMultiplier = b.Multiplier; }
            }
        }

        private object BonusData(CowboySeat s, CowboyBonus b, bool all)
        {
            return new
            {
                BonusSpinID = b.SpinId,
                IsZon = b.Money == 1,
                BetValue = b.LineBet,
                CurrentTurn = b.Turn,
                TotalTurn = b.Prizes.Count - 1,
                PrizeID = b.Dealer,
                BonusPrizeID = b.Dealer,
                Multiplier = (float)b.Multiplier,
                PrizeValue = all ? b.Total : 0,
                ResponseStatus = 1,
                ZonBalance = s.Account.ZonBalance,
                ZeniBalance = s.Account.ZeniBalance,
                AwardedPrizeValue = all ? b.Total : 0,
                TotalPrizeValue = all ? b.Total : 0,
                ZonPrizeValue = all && b.Money == 1 ? b.Total : 0,
                ZeniPrizeValue = all && b.Money == 0 ? b.Total : 0,
                BonusItemsData = b.Prizes.Select((p, i) => new { Step = i, PrizeID = i == 0 ? b.Dealer : p > 0 ? 1 : 0, Multiplier = (float)b.Multiplier, PrizeValue = p }).ToList(),
            };
        }

        private object X2Data(CowboySeat s, bool stop)
        {
            return new
            {
                X2TurnID = s.X2TurnId,
                CurrentStep = s.X2Step,
                StartBetValue = s.X2Start,
                PrizeValue = s.X2Prize,
                IsStop = stop,
                ZonBalance = s.Account.ZonBalance,
                ZeniBalance = s.Account.ZeniBalance,
                ResponseStatus = 1,
            };
        }

        /// <summary>Pays the double-up's prize when its stake was taken; an offer not played just ends.</summary>
        private void SettleX2(CowboySeat s)
        {
            if (s.X2Staked && s.X2Prize > 0) Pay(s, s.Money, s.X2Prize, "Cowboy x2 thắng", "#" + s.X2TurnId);
            ClearX2(s);
        }

        private static void ClearX2(CowboySeat s)
        {
            s.X2Start = s.X2Prize = 0;
            s.X2Step = 0;
            s.X2Staked = false;
        }

        /// <summary>The meter of a room and money; an expired one starts again empty.</summary>
        private static CowboyMeter Meter(CowboySeat s, int room, int money)
        {
            if (!s.Meters.TryGetValue((room, money), out CowboyMeter m) || (m.Items > 0 && m.Expires < DateTime.Now))
                s.Meters[(room, money)] = m = new CowboyMeter();
            return m;
        }

        private static object MeterData(CowboyMeter m)
        {
            return new
            {
                Revenue = m.Revenue,
                AccumulateRate = m.Rate,
                TimeRemain = m.Items > 0 ? (long)Math.Max(0, (m.Expires - DateTime.Now).TotalSeconds) : 0,
                Items = m.Items,
                TotalPrizeValue = m.Prize,
                DateExpire = m.Items > 0 ? Date(m.Expires) : null,
            };
        }

        #endregion

        #region Auto spin

        private static int AutoLeft(CowboyAuto auto)
        {
            foreach (var c in auto.Conditions)
                if (c.condition == (int)Condition.SpinCount) return (int)Math.Max(0, c.value - auto.Done);
            return 0;
        }

        /// <summary>The client's ECondition.</summary>
        public enum Condition { None, OutOfMoney, SpinCount, BigWin, WinJackpot, BalanceUpTo, BalanceDownTo }

        private void AutoSpin(CowboySeat s, CowboyAuto auto)
        {
            try { AutoSpinOnce(s, auto); }
            catch (Exception ex) { Server.Report("CowboyHub auto spin: " + ex.Message); }
        }

        private void AutoSpinOnce(CowboySeat s, CowboyAuto auto)
        {
            lock (s)
            {
                if (s.Auto != auto) return;
                bool free = s.FreeSpins > 0;
                long lineBet = CowboySlot.LineBet(s.Room);
                if (!free && Balance(s.Account, s.Money) < s.Lines * lineBet)
                {
                    EndAuto(s);
                    return;
                }
                object result = Play(s, false, true);
                if (result == null) { EndAuto(s); return; }
                if (!free) auto.Done++;
                SendTo(s.ConnectionId, "resultSpin", result);
                CowboySpinRecord r;
                lock (records) r = records.LastOrDefault(x => x.Account == s.Account);
                long balance = Balance(s.Account, s.Money);
                foreach (var c in auto.Conditions)
                {
                    bool hold = (Condition)c.condition == Condition.SpinCount ? auto.Done >= c.value && s.FreeSpins == 0
                        : (Condition)c.condition == Condition.WinJackpot ? r != null && r.JackpotPrize > 0
                        : (Condition)c.condition == Condition.BigWin ? r != null && r.LinePrize >= CowboySlot.BigWin * r.LineBet
                        : (Condition)c.condition == Condition.BalanceUpTo ? balance >= c.value
                        : (Condition)c.condition == Condition.BalanceDownTo ? balance <= c.value
                        : (Condition)c.condition == Condition.OutOfMoney && balance < s.Lines * lineBet;
                    if (hold && s.FreeSpins == 0)
                    {
                        EndAuto(s);
                        return;
                    }
                }
            }
        }

        /// <summary>Ends the auto spin from the server's side and tells the client (stopAutoServer).</summary>
        private void EndAuto(CowboySeat s)
        {
            StopAuto(s);
            if (s.ConnectionId != null) SendTo(s.ConnectionId, "stopAutoServer", Player(s, null, null, null, false));
        }

        private static void StopAuto(CowboySeat s)
        {
            if (s.Auto == null) return;
            s.Auto.Timer.Dispose();
            s.Auto = null;
        }

        #endregion

        #region Seats, money and jackpots

        private static string Group(CowboySeat s) { return Group(s.Room, s.Money); }

        private static string Group(int room, int money) { return "cowboy:" + room + ":" + money; }

        private void Message(CowboySeat s, string text, int type)
        {
            SendTo(s.ConnectionId, "Message", new { Content = text, Id = 0 }, type);
        }

        private static object JackpotData(int room, int money, long jackpot)
        {
            return new { BetType = CowboySlot.LineBet(room), RoomID = room, Jackpot = jackpot, MoneyType = money };
        }

        #endregion
    }
}
