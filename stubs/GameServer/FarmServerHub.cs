// Stand-in game backend: the Farm slot's hub. A player joins a room (its line bet) and money
// (1 Zon, 0 Zeni); each spin takes the bet and draws the reels by CowboySlot's rules (five reels
// of three rows, 25 lines, jackpot, bonus and free-spin symbols) with the server's random
// generator. The symbols go out as the 15 comma-separated SlotsData; the free spins, the bonus
// pick round, the double-up and the jackpot are kept here. Results go back as the client's
// pushes: joinGame, resultSpin, resultBonusGame(All), resultX2Game, updateJackpot,
// stopAutoServer, updateSlotAccountInfo and Message.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace GameServer
{
    /// <summary>A pending bonus round: the multiplier, the prize of each turn, and the turns played.</summary>
    public class FarmBonus
    {
        public long SpinId;
        public int Room;
        public int Money;
        public int Multiplier;
        public List<long> Prizes = new List<long>();
        public int Turn;
        public long Won { get { return Prizes.Take(Turn).Sum(); } }
    }

    /// <summary>A player's place at the game: the joined room and money and what is pending.</summary>
    public class FarmSeat : SlotSeat
    {
        public int Room = 1;
        public int Money = 1;
        public int Lines = CowboySlot.MaxLines;
        public int FreeSpins;
        public long FreeLineBet;
        public int FreeLines;
        public int FreeRoom;
        public int FreeMoney;
        public long FreePrize;
        public FarmBonus Bonus;
        public long X2TurnId;
        public long X2Prize;
        public int X2Step;
        public int AutoLeft;
        public bool AutoStopOnJackpot;
        public long? AutoUpTo, AutoDownTo;
        public Timer Auto;
    }

    [HubName("FarmHub")]
    public class FarmServerHub : SlotServerHub<FarmSeat>
    {
        public const int GameId = 219;
        public const string Service = "Farm";
        public const int BonusTurns = 3;
        /// <summary>A win of this many line bets is a big win, as the client counts it.</summary>
        public const int BigWin = 80;

        private long nextId = 9000;

        public FarmServerHub() : base(GameId, CowboySlot.LineBet) { }

        /// <summary>Joins a room (1..5) with a money (1 Zon, 0 Zeni) and answers with joinGame.</summary>
        public bool PlayNow(HubCall call, int roomId, int moneyType)
        {
            FarmSeat s = Seat(call);
            lock (s)
            {
                RemoveFromGroup(s.ConnectionId ?? call.ConnectionId, Group(s.Room, s.Money));
                s.ConnectionId = call.ConnectionId;
                s.Room = CowboySlot.Room(roomId);
                s.Money = moneyType == 0 ? 0 : 1;
                AddToGroup(call.ConnectionId, Group(s.Room, s.Money));
                SendTo(call.ConnectionId, "joinGame", Player(s, null));
            }
            return true;
        }

        /// <summary>A spin on the first lines; the arguments come as GameController sends them: the lines, then the room.</summary>
        public bool Spin(HubCall call, int lines, int roomId)
        {
            FarmSeat s = Joined(call);
            lock (s)
            {
                if (s.Auto != null) return false;
                s.Lines = Math.Min(Math.Max(lines, 1), CowboySlot.MaxLines);
                object result = Play(s, false);
                if (result == null) return false;
                SendTo(s.ConnectionId, "resultSpin", result);
            }
            return true;
        }

        /// <summary>A spin paid by a free ticket of the joined room, on all lines.</summary>
        public bool SpinForTicket(HubCall call)
        {
            FarmSeat s = Joined(call);
            lock (s)
            {
                if (!Server.UseFreeTicket(s.Account, GameId, s.Room)) { Message(s, "Bạn không còn vé miễn phí ở phòng này.", 0); return false; }
                s.Lines = CowboySlot.MaxLines;
                object result = Play(s, true);
                if (result == null) return false;
                SendTo(s.ConnectionId, "resultSpin", result);
            }
            return true;
        }

        /// <summary>One pick of the bonus round: the next turn opens (resultBonusGame).</summary>
        public bool PlayBonusGame(HubCall call, int selected)
        {
            FarmSeat s = Joined(call);
            lock (s)
            {
                FarmBonus b = s.Bonus;
                if (b == null || b.Turn >= b.Prizes.Count) return false;
                b.Turn++;
                SendTo(s.ConnectionId, "resultBonusGame", BonusData(s, b));
            }
            return true;
        }

        /// <summary>Ends the bonus round, opening the turns left, pays it and answers with resultBonusGameAll.</summary>
        public bool PlayBonusGameAll(HubCall call)
        {
            FarmSeat s = Joined(call);
            lock (s)
            {
                FarmBonus b = s.Bonus;
                if (b == null) return false;
                FinishBonus(s);
                SendTo(s.ConnectionId, "resultBonusGameAll", BonusData(s, b));
            }
            return true;
        }

        /// <summary>A double-up pick of a card (1 or 2): the prize reached is staked, a card is drawn, and the pick doubles the stake when it is that card, else loses it; settled at once.</summary>
        public bool PlayX2Game(HubCall call, int selected)
        {
            FarmSeat s = Joined(call);
            lock (s)
            {
                if (s.X2Prize <= 0 || Balance(s.Account, s.Money) < s.X2Prize) return false;
                bool win = DrawnCard(selected);
                long stake = s.X2Prize;
                Pay(s, s.Money, win ? stake : -stake, Service + " x2", "#" + s.X2TurnId);
                s.X2Prize = win ? stake * 2 : 0;
                s.X2Step++;
                SendTo(s.ConnectionId, "resultX2Game", X2Data(s, stake));
            }
            return true;
        }

        /// <summary>Ends the double-up and sends the balances (updateSlotAccountInfo).</summary>
        public bool StopX2Game(HubCall call)
        {
            FarmSeat s = Joined(call);
            lock (s)
            {
                s.X2Prize = 0;
                SendTo(s.ConnectionId, "updateSlotAccountInfo", SlotInfo(s));
            }
            return true;
        }

        /// <summary>Plays on with the other money: true for Zon.</summary>
        public bool ChangeMoney(HubCall call, bool type)
        {
            FarmSeat s = Joined(call);
            lock (s) s.Money = type ? 1 : 0;
            return true;
        }

        /// <summary>
        /// Starts a server-run auto spin from the client's AutoServerConfig (JSON), at AutoInterval: its
        /// spin count (Condition 2), and its stops on a jackpot (4) and on the balance up to (5) or down to (6) a value.
        /// </summary>
        public bool RegisterAuto(HubCall call, string config)
        {
            FarmSeat s = Joined(call);
            JObject json = JObject.Parse(config);
            lock (s)
            {
                if (s.Auto != null) return false;
                s.Lines = Math.Min(Math.Max((int?)json["Lines"] ?? CowboySlot.MaxLines, 1), CowboySlot.MaxLines);
                s.AutoLeft = 0;
                s.AutoStopOnJackpot = false;
                s.AutoUpTo = s.AutoDownTo = null;
                foreach (JToken c in (json["List"] as JArray) ?? new JArray())
                {
                    int condition = (int?)c["Condition"] ?? 0;
                    long value = (long?)c["Value"] ?? 0;
                    if (condition == 2) s.AutoLeft = (int)value;
                    if (condition == 4) s.AutoStopOnJackpot = true;
                    if (condition == 5) s.AutoUpTo = value;
                    if (condition == 6) s.AutoDownTo = value;
                }
                s.Auto = new Timer(_ => AutoSpin(s), null, TimeSpan.FromSeconds(0.5), AutoInterval);
            }
            return true;
        }

        public bool UnregisterAuto(HubCall call)
        {
            FarmSeat s = Joined(call);
            lock (s) StopAuto(s);
            return true;
        }

        /// <summary>The jackpot of a room and money, also sent as updateJackpot; the client sends the money, then the room.</summary>
        public long GetJackpot(HubCall call, int moneyType, int roomId)
        {
            int room = CowboySlot.Room(roomId), money = moneyType == 0 ? 0 : 1;
            SendTo(call.ConnectionId, "updateJackpot", JackpotData(room, money));
            return Jackpot(room, money);
        }

        public override void OnDisconnected(HubClient client)
        {
            FarmSeat s = SeatOn(client.Id);
            if (s == null) return;
            lock (s)
            {
                StopAuto(s);
                FinishBonus(s);
                s.ConnectionId = null;
            }
        }

        /// <summary>One spin: a free spin while some remain, else a ticket's or a paid one; null when it cannot be paid.</summary>
        private object Play(FarmSeat s, bool ticket)
        {
            FinishBonus(s);
            bool free = s.FreeSpins > 0;
            int room = free ? s.FreeRoom : s.Room, money = free ? s.FreeMoney : s.Money;
            long lineBet = free ? s.FreeLineBet : CowboySlot.LineBet(room);
            int lines = free ? s.FreeLines : s.Lines;
            long totalBet = free || ticket ? 0 : lines * lineBet;
            long spinId = Interlocked.Increment(ref nextId);
            if (totalBet > 0 && Balance(s.Account, money) < totalBet) { Message(s, "Số dư không đủ để quay.", 0); return null; }
            s.X2Prize = 0;
            if (totalBet > 0)
            {
                Pay(s, money, -totalBet, Service, "#" + spinId);
                AddJackpot(room, money, totalBet / 100);
            }
            List<int> slots;
            lock (draw) slots = CowboySlot.Draw(Random);
            CowboyOutcome outcome = CowboySlot.Evaluate(slots, lines, lineBet);
            long jackpot = 0;
            if (outcome.Jackpot)
            {
                jackpot = Jackpot(room, money);
                AddJackpot(room, money, CowboySlot.LineBet(room) * 5000 - jackpot);
            }
            long prize = outcome.LinePrize + jackpot;
            int freeWon = outcome.FreeSpins;
            if (free)
            {
                s.FreeSpins += freeWon - 1;
                s.FreePrize += prize;
            }
            else if (prize > 0)
            {
                Pay(s, money, prize, Service + " thắng", "#" + spinId);
            }
            if (freeWon > 0 && !free)
            {
                s.FreeSpins = freeWon;
                s.FreePrize = 0;
                s.FreeLineBet = lineBet;
                s.FreeLines = lines;
                s.FreeRoom = room;
                s.FreeMoney = money;
            }
            FarmBonus bonus = null;
            if (!free && outcome.Bonus)
            {
                bonus = s.Bonus = new FarmBonus { SpinId = spinId, Room = room, Money = money };
                lock (draw)
                {
                    bonus.Multiplier = 1 + Random.Next(3);
                    for (int i = 0; i < BonusTurns; i++) bonus.Prizes.Add(lineBet * (2 + Random.Next(9)) * bonus.Multiplier);
                }
            }
            if (money == 1 && totalBet > 0 && prize > 0 && jackpot == 0 && freeWon == 0 && bonus == null)
            {
                s.X2TurnId = spinId;
                s.X2Prize = prize;
                s.X2Step = 0;
            }
            var spin = new
            {
                SpinID = spinId,
                RoomID = room,
                TotalLine = lines,
                MoneyType = money,
                SlotsData = string.Join(",", slots),
                PrizesData = string.Join(";", outcome.Lines.Select(w => w.Symbol + "x" + w.Count)),
                PositionData = string.Join(";", outcome.Lines.Select(w => w.LineID)),
                PrizeLines = outcome.Lines.Select(w => new { w.LineID, PrizeID = w.Symbol, PrizeValue = (int)Math.Min(w.Prize, int.MaxValue), Items = new Dictionary<string, int> { { "Count", w.Count } } }).ToList(),
                TotalBetValue = totalBet,
                PayLinePrizeValue = prize,
                ZonPrizeValue = money == 1 ? prize : 0,
                ZeniPrizeValue = money == 0 ? prize : 0,
                TicketBalance = Server.FreeTickets(s.Account, GameId, room),
                Jackpot = jackpot > 0 ? jackpot : Jackpot(room, money),
                JackpotCount = jackpot > 0 ? 1 : 0,
                IsJackpot = jackpot > 0,
                X2StartValue = s.X2Prize,
                FreeSpins = freeWon,
                FreeSpinPrizeValue = s.FreePrize,
                ZonBalance = s.Account.ZonBalance,
                ZeniBalance = s.Account.ZeniBalance,
                ResponseStatus = 1,
            };
            object result = Player(s, spin, bonus);
            // The free spins' wins are paid together, once the last one is played.
            if (free && s.FreeSpins == 0 && s.FreePrize > 0) Pay(s, money, s.FreePrize, Service + " lượt miễn phí", "#" + spinId);
            if (totalBet > 0) SendToGroup(Group(room, money), "updateJackpot", JackpotData(room, money));
            if (jackpot > 0 || prize >= BigWin * lineBet)
            {
                string text = s.Account.Username + (jackpot > 0 ? " nổ hũ " : " thắng lớn ") + prize.ToString("#,0", new System.Globalization.NumberFormatInfo { NumberGroupSeparator = "." });
                SendToAll("Message", new { Content = text, Id = spinId }, 1, new { RoomID = room, MoneyType = money, LineData = spin.PositionData });
                (Server.Hubs.Find("chatHub") as ChatServerHub)?.Notify(GameId, s.Account.Username, room, prize);
            }
            return result;
        }

        /// <summary>The client's GamePlayer: the seat with its balances, and the spin's parts when there is one.</summary>
        private object Player(FarmSeat s, object spin, FarmBonus bonus = null, bool auto = false)
        {
            return new
            {
                MoneyType = s.Money,
                AutoSpin = auto,
                IsAutoSpinServer = auto,
                TotalAutoSpin = s.AutoLeft,
                TotalLine = s.Lines,
                BetValue = s.FreeSpins > 0 ? s.FreeLineBet : CowboySlot.LineBet(s.Room),
                RoomID = s.FreeSpins > 0 ? s.FreeRoom : s.Room,
                ZonBalance = s.Account.ZonBalance,
                ZeniBalance = s.Account.ZeniBalance,
                AccountID = s.Account.AccountID,
                SlotInfo = SlotInfo(s),
                SpinData = spin,
                X2Game = X2Data(s, s.X2Prize),
                BonusGame = bonus == null ? new { BonusItemsData = (object)null, ZonBalance = s.Account.ZonBalance, ZeniBalance = s.Account.ZeniBalance } : BonusData(s, bonus),
            };
        }

        private object SlotInfo(FarmSeat s)
        {
            return new
            {
                AccountID = s.Account.AccountID,
                ZonBalance = s.Account.ZonBalance,
                ZeniBalance = s.Account.ZeniBalance,
                MoneyType = s.Money,
                RoomID = s.Room,
                BetValue = CowboySlot.LineBet(s.Room),
                LastLines = s.Lines,
                X2StartValue = s.X2Prize,
                FreeSpins = s.FreeSpins,
                FreeSpinPrizeValue = s.FreePrize,
                TicketBalance = Server.FreeTickets(s.Account, GameId, s.Room),
                CanPlayX2Game = s.X2Prize > 0,
                StartBetValue = s.X2Prize,
            };
        }

        private static object BonusData(FarmSeat s, FarmBonus b)
        {
            return new
            {
                BonusSpinID = b.SpinId,
                Multiplier = b.Multiplier,
                TotalTurn = b.Prizes.Count,
                CurrentTurn = b.Turn,
                BonusPrizeID = b.Turn,
                PrizeValue = b.Won,
                TotalPrizeValue = b.Won,
                BonusItemsData = b.Prizes.Select((p, i) => new { Step = i + 1, PrizeID = i + 1, Multiplier = b.Multiplier, PrizeValue = p }).ToList(),
                ZonBalance = s.Account.ZonBalance,
                ZeniBalance = s.Account.ZeniBalance,
                ResponseStatus = 1,
            };
        }

        private static object X2Data(FarmSeat s, long start)
        {
            return new
            {
                X2TurnID = s.X2TurnId,
                CurrentStep = s.X2Step,
                StartBetValue = start,
                PrizeValue = s.X2Prize,
                IsStop = s.X2Prize == 0,
                ZonBalance = s.Account.ZonBalance,
                ZeniBalance = s.Account.ZeniBalance,
                ResponseStatus = 1,
            };
        }

        /// <summary>Opens the turns left and pays what the round won.</summary>
        private void FinishBonus(FarmSeat s)
        {
            FarmBonus b = s.Bonus;
            if (b == null) return;
            s.Bonus = null;
            b.Turn = b.Prizes.Count;
            Pay(s, b.Money, b.Won, Service + " bonus", "#" + b.SpinId);
        }

        private void AutoSpin(FarmSeat s)
        {
            try
            {
                lock (s)
                {
                    if (s.Auto == null) return;
                    bool free = s.FreeSpins > 0;
                    object result = s.AutoLeft > 0 || free ? Play(s, false) : null;
                    if (result == null) { StopAuto(s); SendTo(s.ConnectionId, "stopAutoServer", Player(s, null)); return; }
                    FinishBonus(s);
                    if (!free) s.AutoLeft--;
                    var json = JObject.FromObject(result);
                    json["AutoSpin"] = json["IsAutoSpinServer"] = true;
                    json["TotalAutoSpin"] = s.AutoLeft;
                    json["BonusGame"]["BonusItemsData"] = null;
                    SendTo(s.ConnectionId, "resultSpin", json);
                    // The player's stops end the run once no free spins are owed.
                    long balance = Balance(s.Account, s.Money);
                    if (s.FreeSpins == 0 && (s.AutoStopOnJackpot && (bool)json["SpinData"]["IsJackpot"] || balance >= s.AutoUpTo || balance <= s.AutoDownTo))
                    {
                        StopAuto(s);
                        SendTo(s.ConnectionId, "stopAutoServer", Player(s, null));
                    }
                }
            }
            catch (Exception ex) { Server.Report("FarmHub auto spin: " + ex.Message); }
        }

        private static void StopAuto(FarmSeat s)
        {
            if (s.Auto == null) return;
            s.Auto.Dispose();
            s.Auto = null;
        }

        private static string Group(int room, int money) { return "farm:" + room + ":" + money; }

        /// <summary>A payment of nothing is left out of the history.</summary>
        protected override void Pay(FarmSeat s, int money, long amount, string service, string description)
        {
            if (amount == 0) return;
            base.Pay(s, money, amount, service, description);
        }

        private void Message(FarmSeat s, string text, int type)
        {
            SendTo(s.ConnectionId, "Message", new { Content = text, Id = 0 }, type);
        }

        private object JackpotData(int room, int money)
        {
            return new { RoomID = room, Jackpot = Jackpot(room, money), MoneyType = money };
        }
    }
}
