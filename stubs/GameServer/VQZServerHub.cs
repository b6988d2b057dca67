// Stand-in game backend: the VQZ slot's hub. A player joins a room (its line bet: 100, 1000 or
// 10000) and money (1 Zon, 0 Zeni); each spin takes the bet on the picked lines (LineData), draws
// the reels by VQZSlot's rules with the server's random generator, pays the lines and keeps the
// free spins, the bonus round, x2 and the jackpot. Results go back as the client's pushes:
// PlayNowDone, SpinDone, BonusGameResult, X2GameResult, UserResult, PlayBonusGameDone (a
// server-run auto spin has ended) and Message.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace GameServer
{
    /// <summary>A player's place at the game: the joined room, money and lines, and what is pending.</summary>
    public class VQZSeat : SlotSeat
    {
        public int Room = 1;
        public int Money = 1;
        public List<int> Lines = Enumerable.Range(1, VQZSlot.MaxLines).ToList();
        public long LastPrize;
        public bool LastJackpot;
        public int FreeSpins;
        public long FreePrize;
        public long FreeLineBet;
        public List<int> FreeLines;
        public int FreeRoom, FreeMoney;
        public int BonusPicks, BonusStep;
        public long BonusLineBet, BonusPrize, BonusSpinId;
        public int BonusRoom, BonusMoney;
        public List<int> BonusSelected = new List<int>();
        public long X2TurnId, X2Start, X2Prize;
        public int X2Step;
        public bool X2Staked;
        public Timer Auto;
        public int AutoLeft;
        public bool AutoStopOnJackpot;
        public bool AutoHidden;
    }

    [HubName("VQZHub")]
    public class VQZServerHub : SlotServerHub<VQZSeat>
    {
        public const int GameId = VQZSlot.GameId;
        public const string Service = "VQZ";
        public const int MaxX2Steps = 10;

        private long nextId = 8000;

        public VQZServerHub() : base(GameId, VQZSlot.LineBet) { }

        #region Hub methods

        /// <summary>Joins a room (1..3) with a money and answers with PlayNowDone.</summary>
        public bool PlayNow(HubCall call, int roomId, int moneyType)
        {
            VQZSeat s = Seat(call);
            lock (s)
            {
                SettleX2(s);
                s.ConnectionId = call.ConnectionId;
                s.Room = VQZSlot.Room(roomId);
                s.Money = moneyType == 0 ? 0 : 1;
                SendTo(call.ConnectionId, "PlayNowDone", Player(s, null, s.Auto != null));
            }
            return true;
        }

        /// <summary>A spin on the lines of the LineData; while free spins remain it is one of them.</summary>
        public bool Spin(HubCall call, string lineData)
        {
            VQZSeat s = Joined(call);
            lock (s)
            {
                if (s.Auto != null) return false;
                s.Lines = VQZSlot.ParseLines(lineData);
                object result = Play(s, false, false);
                if (result == null) return false;
                SendTo(s.ConnectionId, "SpinDone", result);
            }
            return true;
        }

        /// <summary>A spin paid by a free ticket of the joined room, on all lines.</summary>
        public bool SpinTicket(HubCall call)
        {
            VQZSeat s = Joined(call);
            lock (s)
            {
                object result = Play(s, true, false);
                if (result == null) return false;
                SendTo(s.ConnectionId, "SpinDone", result);
            }
            return true;
        }

        /// <summary>A pick of the bonus round (item 1..12): answers with BonusGameResult; the last pick pays the round.</summary>
        public bool PlayBonusGame(HubCall call, int bonusIndex)
        {
            VQZSeat s = Joined(call);
            lock (s)
            {
                if (s.BonusPicks <= 0 || s.BonusStep >= s.BonusPicks || s.BonusSelected.Contains(bonusIndex)) return false;
                SendTo(s.ConnectionId, "BonusGameResult", PickBonus(s, bonusIndex));
            }
            return true;
        }

        /// <summary>Plays on with the other money (1 Zon, 0 Zeni).</summary>
        public bool ChangeMoney(HubCall call, int moneyType)
        {
            VQZSeat s = Joined(call);
            lock (s) s.Money = moneyType == 0 ? 0 : 1;
            return true;
        }

        /// <summary>An x2 pick of a card (1 or 2): the first one stakes the win; a card is drawn, and the pick doubles the stake when it is that card, else loses it.</summary>
        public bool PlayX2Game(HubCall call, int selected)
        {
            VQZSeat s = Joined(call);
            lock (s)
            {
                if (s.X2Start <= 0 || s.FreeSpins > 0 || s.BonusPicks > 0 || s.X2Step >= MaxX2Steps) return false;
                if (!s.X2Staked)
                {
                    if (Balance(s.Account, s.Money) < s.X2Start) return false;
                    Pay(s, s.Money, -s.X2Start, Service + " x2", "#" + s.X2TurnId);
                    s.X2Staked = true;
                }
                s.X2Step++;
                bool win = DrawnCard(selected);
                s.X2Prize = win ? s.X2Prize * 2 : 0;
                var data = X2Data(s, !win);
                if (!win) ClearX2(s);
                SendTo(s.ConnectionId, "X2GameResult", data);
            }
            return true;
        }

        /// <summary>Ends x2, paying the prize reached, and sends the balances (UserResult).</summary>
        public bool StopX2Game(HubCall call)
        {
            VQZSeat s = Joined(call);
            lock (s)
            {
                SettleX2(s);
                SendTo(s.ConnectionId, "UserResult", SlotInfo(s));
            }
            return true;
        }

        /// <summary>
        /// Starts a server-run auto spin from the client's AutoServerConfig (JSON): its room, money
        /// and LineData, and its conditions (SpinCount, WinJackpot). Spins follow at AutoInterval.
        /// </summary>
        public bool RegisterAuto(HubCall call, string config)
        {
            VQZSeat s = Joined(call);
            JObject json = JObject.Parse(config);
            lock (s)
            {
                if (s.Auto != null) return false;
                s.Room = VQZSlot.Room((int?)json["RoomId"] ?? s.Room);
                s.Money = ((int?)json["MoneyType"] ?? s.Money) == 0 ? 0 : 1;
                s.Lines = VQZSlot.ParseLines((string)json["LineData"]);
                s.AutoLeft = 0;
                s.AutoStopOnJackpot = false;
                foreach (JToken c in (json["List"] as JArray) ?? new JArray())
                {
                    int condition = (int?)c["Condition"] ?? 0;
                    if (condition == 2) s.AutoLeft = (int)((long?)c["Value"] ?? 0);
                    if (condition == 4) s.AutoStopOnJackpot = true;
                }
                if (s.AutoLeft <= 0) return false;
                s.Auto = new Timer(_ => AutoSpin(s), null, TimeSpan.FromSeconds(0.5), AutoInterval);
            }
            return true;
        }

        public bool UnregisterAuto(HubCall call)
        {
            VQZSeat s = Joined(call);
            lock (s) StopAuto(s);
            return true;
        }

        /// <summary>Whether the player's auto spin runs hidden, and on which lines.</summary>
        public bool SetAutoSpin(HubCall call, bool isHide, string lineData)
        {
            VQZSeat s = Joined(call);
            lock (s)
            {
                s.AutoHidden = isHide;
                s.Lines = VQZSlot.ParseLines(lineData);
            }
            return true;
        }

        /// <summary>The jackpot of a room and money; the arguments come as GameController sends them: the money, then the room.</summary>
        public long GetJackpot(HubCall call, int moneyType, int roomId)
        {
            return Jackpot(VQZSlot.Room(roomId), moneyType == 0 ? 0 : 1);
        }

        public override void OnDisconnected(HubClient client)
        {
            VQZSeat s = SeatOn(client.Id);
            if (s != null) lock (s) { StopAuto(s); SettleX2(s); s.ConnectionId = null; }
        }

        #endregion

        #region Spin

        /// <summary>One spin of the seat: a free spin while some remain, else a ticket's or a paid one; null when it cannot be played.</summary>
        private object Play(VQZSeat s, bool ticket, bool auto)
        {
            bool free = s.FreeSpins > 0;
            int room = free ? s.FreeRoom : s.Room, money = free ? s.FreeMoney : s.Money;
            long lineBet = free ? s.FreeLineBet : VQZSlot.LineBet(room);
            List<int> lines = free ? s.FreeLines : ticket ? Enumerable.Range(1, VQZSlot.MaxLines).ToList() : s.Lines;
            long totalBet = free || ticket ? 0 : lines.Count * lineBet;
            long spinId = Interlocked.Increment(ref nextId);
            if (s.BonusPicks > 0)
            {
                Message(s, "Bạn cần chơi hết lượt thưởng.", 0);
                return null;
            }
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
            lock (draw) slots = VQZSlot.Draw(Random);
            VQZOutcome o = VQZSlot.Evaluate(slots, lines, lineBet);
            long jackpot = 0;
            for (int j = 0; j < o.Jackpots; j++)
            {
                jackpot += Jackpot(room, money);
                SetJackpot(room, money, lineBet * 5000);
            }
            long prize = o.LinePrize + jackpot;
            s.LastPrize = prize;
            s.LastJackpot = jackpot > 0;
            if (free)
            {
                s.FreeSpins--;
                s.FreePrize += prize;
            }
            else if (prize > 0) Pay(s, money, prize, Service + " thắng", "#" + spinId);
            int freeWon = 0;
            if (!free && o.FreeSpins > 0)
            {
                freeWon = o.FreeSpins;
                s.FreeSpins = o.FreeSpins;
                s.FreePrize = 0;
                s.FreeLineBet = lineBet;
                s.FreeLines = lines.ToList();
                s.FreeRoom = room;
                s.FreeMoney = money;
            }
            bool bonus = !free && o.BonusPicks > 0;
            if (bonus)
            {
                s.BonusPicks = o.BonusPicks;
                s.BonusStep = 0;
                s.BonusPrize = 0;
                s.BonusSelected.Clear();
                s.BonusLineBet = lineBet;
                s.BonusSpinId = spinId;
                s.BonusRoom = room;
                s.BonusMoney = money;
            }
            if (money == 1 && totalBet > 0 && prize > 0 && jackpot == 0 && freeWon == 0 && !bonus && !auto)
            {
                s.X2TurnId = spinId;
                s.X2Start = s.X2Prize = prize;
                s.X2Step = 0;
                s.X2Staked = false;
            }
            // Free spins come on top of the run's count.
            if (auto && !free) s.AutoLeft--;
            var spin = new
            {
                AccountID = s.Account.AccountID, SpinID = spinId, StartBonus = bonus ? 1 : 0,
                BonusGameData = bonus ? o.BonusPicks.ToString() : "",
                TotalFreeSpin = freeWon, IsFreeSpin = free, IsJackpot = jackpot > 0,
                Jackpot = jackpot > 0 ? jackpot : Jackpot(room, money), JackpotNum = o.Jackpots,
                ZonBalance = s.Account.ZonBalance, ZeniBalance = s.Account.ZeniBalance, ResponseStatus = 1,
                TicketBalance = Server.FreeTickets(s.Account, GameId, room),
                SlotsData = string.Join(",", slots), TotalBetValue = totalBet, TotalPrizeValue = prize,
                ZonPrizeValue = money == 1 ? prize : 0, ZeniPrizeValue = money == 0 ? prize : 0,
                Balance = Balance(s.Account, money), PrizesData = VQZSlot.PrizesData(o), PositionData = VQZSlot.PositionData(o),
            };
            object result = Player(s, spin, auto);
            if (free && s.FreeSpins == 0 && s.FreePrize > 0)
            {
                // The free spins' wins are paid together, once the last one is played.
                Pay(s, money, s.FreePrize, Service + " lượt miễn phí", "#" + spinId);
            }
            if (jackpot > 0 || prize >= VQZSlot.BigWin * lineBet)
            {
                string text = s.Account.Username + (jackpot > 0 ? " nổ hũ " : " thắng lớn ") + Amount(prize);
                SendToAll("Message", text, 1, new { RoomID = room, MoneyType = money, LineData = string.Join(",", lines) });
                if (Server.Hubs.Find("chatHub") is ChatServerHub chat) chat.Notify(GameId, s.Account.Username, room, prize);
            }
            return result;
        }

        /// <summary>The client's GamePlayer: the seat with its balances, and the spin when there is one.</summary>
        private object Player(VQZSeat s, object spin, bool auto)
        {
            bool free = s.FreeSpins > 0;
            return new
            {
                MoneyType = s.Money, AutoSpin = auto, TotalAutoSpin = s.Auto == null ? 0 : s.AutoLeft + s.FreeSpins,
                TotalLine = s.Lines.Count, BetValue = free ? s.FreeLineBet : VQZSlot.LineBet(s.Room),
                RoomID = free ? s.FreeRoom : s.Room, AutoRoomId = s.Room, LineData = string.Join(",", s.Lines),
                ZonBalance = s.Account.ZonBalance, ZeniBalance = s.Account.ZeniBalance,
                SlotInfo = SlotInfo(s), SpinData = spin, X2Game = X2Data(s, false),
                BonusGame = new { ZonBalance = s.Account.ZonBalance, ZeniBalance = s.Account.ZeniBalance },
                AccountID = s.Account.AccountID, Status = 1, ConnectionStatus = 1,
            };
        }

        private object SlotInfo(VQZSeat s)
        {
            return new
            {
                AccountID = s.Account.AccountID, UserName = s.Account.Username, Nickname = s.Account.Username,
                FreeSpins = s.FreeSpins, LastPrizeValue = s.LastPrize, LastLinesData = string.Join(",", s.Lines),
                StartBetValue = s.X2Start, Jackpot = Jackpot(s.Room, s.Money), ResponseStatus = 1,
                ZonBalance = s.Account.ZonBalance, ZeniBalance = s.Account.ZeniBalance,
                TicketBalance = Server.FreeTickets(s.Account, GameId, s.Room),
            };
        }

        private static object X2Data(VQZSeat s, bool stop)
        {
            return new
            {
                X2TurnID = s.X2TurnId, CurrentStep = s.X2Step, BetValue = s.X2Prize, StartBetValue = s.X2Start,
                CurrentBetValue = s.X2Prize, PrizeValue = s.X2Prize, IsStop = stop,
                ZonBalance = s.Account.ZonBalance, ZeniBalance = s.Account.ZeniBalance, ResponseStatus = 1,
            };
        }

        /// <summary>One pick of the bonus round; the last one pays the round.</summary>
        private object PickBonus(VQZSeat s, int bonusIndex)
        {
            s.BonusStep++;
            s.BonusSelected.Add(bonusIndex);
            int prizeId;
            lock (draw) prizeId = 5 * (1 + Random.Next(10));
            s.BonusPrize += prizeId * s.BonusLineBet;
            bool last = s.BonusStep == s.BonusPicks;
            if (last) Pay(s, s.BonusMoney, s.BonusPrize, Service + " bonus", "#" + s.BonusSpinId);
            var data = new
            {
                BonusID = s.BonusSpinId, IsZon = s.BonusMoney == 1, AccountID = s.Account.AccountID, BetValue = s.BonusLineBet,
                CurrentStep = s.BonusStep, TotalStep = s.BonusPicks, StartBonus = 1, PrizeID = prizeId, Multiplier = prizeId,
                PrizeValue = s.BonusPrize, ResponseStatus = 1, SelectedItemIDs = s.BonusSelected.ToList(),
                ZonBalance = s.Account.ZonBalance, ZeniBalance = s.Account.ZeniBalance,
            };
            if (last) s.BonusPicks = 0;
            return data;
        }

        /// <summary>Pays x2's prize when its stake was taken; an offer not played just ends.</summary>
        private void SettleX2(VQZSeat s)
        {
            if (s.X2Staked && s.X2Prize > 0) Pay(s, s.Money, s.X2Prize, Service + " x2 thắng", "#" + s.X2TurnId);
            ClearX2(s);
        }

        private static void ClearX2(VQZSeat s)
        {
            s.X2Start = s.X2Prize = 0;
            s.X2Step = 0;
            s.X2Staked = false;
        }

        #endregion

        #region Auto spin

        private void AutoSpin(VQZSeat s)
        {
            try
            {
                lock (s)
                {
                    if (s.Auto == null || s.ConnectionId == null) return;
                    object result = Play(s, false, true);
                    if (result == null) { EndAuto(s); return; }
                    SendTo(s.ConnectionId, "SpinDone", result);
                    // The client only follows a server-run auto spin, so the server makes the bonus round's picks.
                    for (int item = 1; s.BonusPicks > 0; item++) PickBonus(s, item);
                    bool jackpot = s.LastJackpot;
                    if (s.AutoLeft <= 0 && s.FreeSpins == 0 || s.AutoStopOnJackpot && jackpot) EndAuto(s);
                }
            }
            catch (Exception ex) { Server.Report("VQZHub auto spin: " + ex.Message); }
        }

        /// <summary>Ends the auto spin from the server's side and tells the client (PlayBonusGameDone).</summary>
        private void EndAuto(VQZSeat s)
        {
            StopAuto(s);
            if (s.ConnectionId != null) SendTo(s.ConnectionId, "PlayBonusGameDone", Player(s, null, false));
        }

        private static void StopAuto(VQZSeat s)
        {
            if (s.Auto == null) return;
            s.Auto.Dispose();
            s.Auto = null;
        }

        #endregion

        #region Seats, money and jackpots

        private void Message(VQZSeat s, string text, int level)
        {
            SendTo(s.ConnectionId, "Message", text, level);
        }

        #endregion
    }
}
