// Stand-in game backend: the fishing game's play. Each table with a player at it runs on the
// server's clock: schools of fish swim in on the routes of the game data (FishPath, the
// client's PathStore data), leave at the end of their paths, and a jackpot fish, an electric fish
// and a double fish come and go. A shot takes its gun's cost from the gem and feeds the jackpot; a
// hit is a kill with the chance of one in the fish's multiple, paid as that multiple of the shot;
// the jackpot fish pays the jackpot, the electric fish kills a chain of fish with it, the double
// fish pays double the shot and fills the x2 energy bar towards the double-money gamble; kills
// gift auto-aim items. Every result comes from the server's random generator and its balances.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Microsoft.AspNetCore.Builder;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GameServer
{
    public partial class Account
    {
        /// <summary>The fishing game's auto-aim items.</summary>
        public int FishingTargetItems;
    }

    public partial class FishingPlayer
    {
        /// <summary>The bullets fired and not yet spent on a hit, with the cost of each.</summary>
        public readonly Dictionary<string, long> Bullets = new Dictionary<string, long>();
        public readonly Queue<string> BulletOrder = new Queue<string>();
        /// <summary>The x2 energy, 0 to 1, and what the player has won while the double fish swims.</summary>
        public float Energy;
        public long Share;
        public bool CanGamble;
        public bool Gambled;
        /// <summary>The end of the player's auto-aim turn; null when none is on.</summary>
        public DateTime? TargetUntil;
        /// <summary>A bot's next shot.</summary>
        public DateTime NextShot;
    }

    public partial class FishingRoom
    {
        public FishingSchedule Times = new FishingSchedule();
        public bool Running;
        public int NextFishId;
        /// <summary>The fish of the table, the electric fish among them; the jackpot and double fish apart.</summary>
        public readonly List<FishingFish> Fish = new List<FishingFish>();
        public FishingFish JackpotFish;
        public FishingFish DoubleFish;
        public double JackpotCarry;
        public DateTime NextBatch, NextElectric, NextJackpot, NextDouble, NextWave;
    }

    public partial class StandInServer
    {
        private const int OpShot = 4, OpHeadShot = 6, OpChangeGun = 7, OpUpdateInfo = 9, OpShootJackpot = 11, OpShootElectric = 19,
            OpUseTarget = 20, OpShootDouble = 21, OpDoubleMoneyPopup = 22, OpDoubleMoney = 23;
        private const int RCreateFish = 7, RShootingInfo = 8, RFishHeadShot = 9, RChangeGun = 11, RUpdateInfo = 12, RClearFish = 13,
            RNotify = 15, RNotFindFish = 17, RTakeJackpot = 18, RNotEnoughMoney = 22, RClearJackpot = 24, RCreateJackpotFish = 26,
            RGiftItem = 28, RChooseTarget = 29, REndTarget = 30, RElectricHeadShot = 31, RCreateDoubleFish = 32, RClearDoubleFish = 33,
            RDoubleHeadShot = 34, RDoubleMoney = 35, RRewardDoubleMoney = 36, RCanGamble = 37;
        // The client's NOTIFICATION_TYPE and ITEM_TYPE values.
        private const int NotifyBigFish = 1, NotifyJackpot = 2, NotifyElectric = 3, NotifyDouble = 4, ItemTarget = 1;
        public const int JackpotFishType = 1000, ElectricFishType = 101, DoubleFishType = 102;
        private const int ElectricMultiple = 5, ElectricChain = 6, BigFishType = 15, GiftOneIn = 5, StoredPaths = 44;

        private static readonly long[] GunMoney = { 10, 20, 50, 100, 200, 500, 1000, 2000, 5000 };
        private static readonly int[] JackpotRatePerGun = { 500, 1000, 1500, 2000, 2500, 3000, 3500, 4000, 5000 };
        private static readonly int[] FishMultiples = { 2, 3, 4, 5, 6, 7, 8, 9, 10, 12, 15, 18, 20, 25, 30, 40, 50 };
        private static readonly FishPathConfig Paths = MakePaths();

        private Timer fishingClock;

        /// <summary>The routes as the game data gives them, a PathConfig in JSON.</summary>
        public static string FishPathJson() { return JsonConvert.SerializeObject(Paths); }

        /// <summary>Changes a room's table under the game's lock, as a test does to shorten its times while it plays there.</summary>
        public void ChangeFishingRoom(long id, Action<FishingRoom> change)
        {
            lock (fishingGate) change(fishingRooms.First(r => r.Id == id));
        }

        private void StartFishingClock(WebApplication web)
        {
            fishingClock = new Timer(_ =>
            {
                try { lock (fishingGate) foreach (FishingRoom room in fishingRooms) Tick(room, DateTime.Now); }
                catch (Exception ex) { Report("fishing clock: " + ex.Message); }
            }, null, 250, 250);
            web.Lifetime.ApplicationStopping.Register(() => fishingClock.Dispose());
        }

        /// <summary>The play operations; false for one that is not of the play.</summary>
        private bool HandlePlay(FishingPlayer player, int op, JObject p)
        {
            if (player.Room == null) return false;
            switch (op)
            {
                case OpShot: Shoot(player, JObject.Parse((string)p["1"])); return true;
                case OpHeadShot: HeadShot(player, (string)p["1"], (int)p["2"]); return true;
                case OpShootJackpot: ShootJackpot(player, (string)p["1"], (int)p["2"]); return true;
                case OpShootElectric: ShootElectric(player, (string)p["1"], (int)p["2"]); return true;
                case OpShootDouble: ShootDouble(player, (string)p["1"], (int)p["2"]); return true;
                case OpChangeGun: ChangeGun(player, (int)p["1"]); return true;
                case OpUpdateInfo: SendUpdateInfo(player); return true;
                case OpUseTarget: UseTarget(player); return true;
                case OpDoubleMoneyPopup: DoubleMoneyPopup(player); return true;
                case OpDoubleMoney: DoubleMoney(player, (long)p["1"]); return true;
            }
            return false;
        }

        #region Shots
        private void Shoot(FishingPlayer player, JObject bullet)
        {
            FishingRoom room = player.Room;
            if (player.Seat == 0) return;
            long cost = GunMoney[player.Gun - 1];
            long gem = 0;
            bool paid = Bank.Change(player.Account, a =>
            {
                if (a.Gem < cost) return false;
                a.Gem -= cost;
                gem = a.Gem;
                return true;
            });
            if (!paid)
            {
                Send(player, RNotEnoughMoney);
                return;
            }
            // The gun's share, in thousandths of a percent, goes to the jackpot; what is short of a whole gem is carried.
            room.JackpotCarry += cost * JackpotRatePerGun[player.Gun - 1] / 100000.0;
            room.Jackpot += (long)room.JackpotCarry;
            room.JackpotCarry -= (long)room.JackpotCarry;
            string id = (string)bullet["bulletId"];
            if (player.Bullets.ContainsKey(id)) return;
            player.Bullets[id] = cost;
            player.BulletOrder.Enqueue(id);
            while (player.BulletOrder.Count > 200) player.Bullets.Remove(player.BulletOrder.Dequeue());
            string info = JsonConvert.SerializeObject(new
            {
                bulletId = id, sittingId = player.Seat, velocityX = (float?)bullet["velocityX"] ?? 0f, velocityY = (float?)bullet["velocityY"] ?? 1f,
                targetFishId = (int?)bullet["targetFishId"] ?? 0,
            });
            Broadcast(room, RShootingInfo, (1, info), (2, gem));
        }

        /// <summary>The bullet's cost, spent on this hit; -1 for a bullet not fired or spent already.</summary>
        private static long Spend(FishingPlayer player, string bulletId)
        {
            long cost;
            return bulletId != null && player.Bullets.Remove(bulletId, out cost) ? cost : -1;
        }

        /// <summary>The fish hit, of the kind the operation is for; null, with the client told, when the table has no such fish.</summary>
        private FishingFish HitFish(FishingPlayer player, int fishId, Func<FishingFish, bool> kind)
        {
            FishingRoom room = player.Room;
            FishingFish fish = room.Fish.Concat(new[] { room.JackpotFish, room.DoubleFish }).FirstOrDefault(f => f != null && f.Id == fishId);
            if (fish == null || !kind(fish) || fish.Gone(DateTime.Now))
            {
                Send(player, RNotFindFish, (1, fishId));
                return null;
            }
            return fish;
        }

        private long Pay(FishingPlayer player, long reward)
        {
            return Bank.Change(player.Account, a => a.Gem += reward);
        }

        private void HeadShot(FishingPlayer player, string bulletId, int fishId)
        {
            long cost = Spend(player, bulletId);
            if (cost < 0) return;
            FishingFish fish = HitFish(player, fishId, f => f.Type < 100);
            if (fish == null) return;
            KillFish(player, fish, cost, bulletId);
        }

        /// <summary>A hit on a fish: a kill with the chance of one in its multiple, paid as the multiple of the shot.</summary>
        private void KillFish(FishingPlayer player, FishingFish fish, long cost, string bulletId)
        {
            FishingRoom room = player.Room;
            int multiple = FishMultiples[fish.Type - 1];
            if (Bank.Random.Next(multiple) != 0) return;
            room.Fish.Remove(fish);
            long reward = cost * multiple;
            long gem = Pay(player, reward);
            AddEnergy(player, multiple / 5f, reward);
            Broadcast(room, RFishHeadShot, (1, JsonConvert.SerializeObject(new { fishId = fish.Id, bulletId })), (2, player.PeerId), (3, gem),
                (4, (int)reward), (5, cost), (6, player.Energy), (7, room.Jackpot));
            if (fish.Type >= BigFishType) Broadcast(room, RNotify, (1, player.PeerId), (2, reward.ToString()), (3, NotifyBigFish));
            if (!player.IsBot && Bank.Random.Next(GiftOneIn) == 0)
            {
                int items = Bank.Change(player.Account, a => ++a.FishingTargetItems);
                Send(player, RGiftItem, (1, ItemTarget), (2, items));
            }
        }

        /// <summary>
        /// While the double fish swims, the player's wins count in its share, and each kill fills
        /// its x2 energy by a fifth of the fish's multiple; a full bar opens the gamble.
        /// </summary>
        private void AddEnergy(FishingPlayer player, float energy, long reward)
        {
            if (player.Room.DoubleFish == null) return;
            player.Energy = Math.Min(1f, player.Energy + energy);
            player.Share += reward;
            if (player.Energy >= 1f && !player.CanGamble)
            {
                player.CanGamble = true;
                Send(player, RCanGamble);
            }
        }

        private void ShootJackpot(FishingPlayer player, string bulletId, int fishId)
        {
            long cost = Spend(player, bulletId);
            if (cost < 0) return;
            FishingFish fish = HitFish(player, fishId, f => f.Type == JackpotFishType);
            if (fish == null) return;
            FishingRoom room = player.Room;
            // The chance grows with the gun's share of the jackpot: one in five for the first gun.
            if (Bank.Random.Next(100000) >= JackpotRatePerGun[player.Gun - 1] * 40) return;
            long won = room.Jackpot;
            room.Jackpot = 1000 * room.Stake;
            room.JackpotFish = null;
            room.NextJackpot = DateTime.Now.AddSeconds(room.Times.JackpotEvery);
            long gem = Pay(player, won);
            fishingJackpots.Add((room, player.Account.DisplayName ?? player.Account.Username, won, DateTime.Now));
            Broadcast(room, RTakeJackpot, (1, player.PeerId), (2, gem), (3, won), (4, cost), (5, room.Jackpot));
            Broadcast(room, RNotify, (1, player.PeerId), (2, won.ToString()), (3, NotifyJackpot));
        }

        /// <summary>The electric fish dies with the chance of one in five and takes a chain of the other fish with it, each paid.</summary>
        private void ShootElectric(FishingPlayer player, string bulletId, int fishId)
        {
            long cost = Spend(player, bulletId);
            if (cost < 0) return;
            FishingFish electric = HitFish(player, fishId, f => f.Type == ElectricFishType);
            if (electric == null) return;
            if (Bank.Random.Next(ElectricMultiple) != 0) return;
            FishingRoom room = player.Room;
            DateTime now = DateTime.Now;
            room.Fish.Remove(electric);
            room.NextElectric = now.AddSeconds(room.Times.ElectricEvery);
            FishingFish[] chain = room.Fish.Where(f => f.Type < 100 && !f.Gone(now)).OrderBy(f => Bank.Random.Next()).Take(ElectricChain).ToArray();
            foreach (FishingFish f in chain) room.Fish.Remove(f);
            long reward = chain.Sum(f => cost * FishMultiples[f.Type - 1]);
            long gem = Pay(player, reward);
            AddEnergy(player, chain.Sum(f => FishMultiples[f.Type - 1]) / 5f, reward);
            string[] refill = Enumerable.Range(0, chain.Length).Select(i => NewFish(room, RandomFishType(), RandomPath(), now)).Select(f => FishJson(f, now)).ToArray();
            Broadcast(room, RElectricHeadShot, (1, new[] { electric.Id }), (2, chain.Select(f => f.Id).ToArray()), (3, chain.Select(f => 1).ToArray()),
                (4, 1), (5, player.PeerId), (6, gem), (7, player.Energy), (8, refill),
                (9, "electric fish " + electric.Id + ": " + chain.Length + " fish, " + reward));
            Broadcast(room, RNotify, (1, player.PeerId), (2, reward.ToString()), (3, NotifyElectric));
        }

        /// <summary>The double fish pays double the shot on one hit in two, which counts in the gamble's share.</summary>
        private void ShootDouble(FishingPlayer player, string bulletId, int fishId)
        {
            long cost = Spend(player, bulletId);
            if (cost < 0) return;
            FishingFish fish = HitFish(player, fishId, f => f.Type == DoubleFishType);
            if (fish == null || Bank.Random.Next(2) != 0) return;
            long gem = Pay(player, 2 * cost);
            AddEnergy(player, 0f, 2 * cost);
            Broadcast(player.Room, RDoubleHeadShot, (1, fish.Id), (2, gem), (3, player.PeerId));
        }

        /// <summary>With the bar full, the gamble's popup: each seat's share and whether it has gambled.</summary>
        private void DoubleMoneyPopup(FishingPlayer player)
        {
            if (!player.CanGamble) return;
            FishingPlayer[] seats = player.Room.Seats;
            Send(player, RDoubleMoney, (1, seats.Select(s => s == null ? 0L : s.Share).ToArray()), (2, seats.Select(s => s != null && s.Gambled).ToArray()),
                (3, player.Account.Gem));
        }

        /// <summary>The gamble: the stake (at most the share won) is doubled or lost, one chance in two.</summary>
        private void DoubleMoney(FishingPlayer player, long bet)
        {
            if (!player.CanGamble) return;
            long stake = 0;
            bool win = Bank.Random.Next(2) == 0;
            long gem = Bank.Change(player.Account, a =>
            {
                stake = Math.Max(0, Math.Min(bet, Math.Min(player.Share, a.Gem)));
                return a.Gem += win ? stake : -stake;
            });
            player.CanGamble = false;
            player.Gambled = true;
            player.Energy = 0f;
            player.Share = 0;
            Send(player, RRewardDoubleMoney, (1, win ? 1 : 0), (2, stake), (3, gem));
            if (win) Broadcast(player.Room, RNotify, (1, player.PeerId), (2, (2 * stake).ToString()), (3, NotifyDouble));
        }

        private void ChangeGun(FishingPlayer player, int gun)
        {
            if (player.Seat == 0 || gun < 1 || gun > GunMoney.Length) return;
            player.Gun = gun;
            Broadcast(player.Room, RChangeGun, (1, gun), (2, player.PeerId), (3, player.Account.Gem), (4, player.Room.Jackpot));
        }

        /// <summary>An auto-aim item starts a turn of the game data's length, which the table sees.</summary>
        private void UseTarget(FishingPlayer player)
        {
            if (player.Seat == 0 || player.TargetUntil != null) return;
            int items = Bank.Change(player.Account, a => a.FishingTargetItems > 0 ? --a.FishingTargetItems : -1);
            if (items < 0) return;
            player.TargetUntil = DateTime.Now.AddSeconds(player.Room.Times.TargetTurn);
            Send(player, RGiftItem, (1, ItemTarget), (2, items));
            Broadcast(player.Room, RChooseTarget, (1, player.PeerId));
        }

        /// <summary>The whole table: its seated players, all its fish and the player's items.</summary>
        private void SendUpdateInfo(FishingPlayer player)
        {
            FishingRoom room = player.Room;
            DateTime now = DateTime.Now;
            Send(player, RUpdateInfo, (1, room.Seats.Where(s => s != null).Select(ActorJson).ToArray()), (2, TableFish(room, now)),
                (3, player.Account.FishingTargetItems));
        }
        #endregion

        #region The table's clock
        private void Tick(FishingRoom room, DateTime now)
        {
            if (!room.Everyone.Any(p => !p.IsBot))
            {
                if (room.Running) StopTable(room);
                return;
            }
            if (!room.Running) StartTable(room, now);
            FishingSchedule times = room.Times;

            List<FishingFish> gone = room.Fish.Where(f => f.Gone(now)).ToList();
            foreach (FishingFish f in gone) room.Fish.Remove(f);
            if (gone.Count > 0) Broadcast(room, RClearFish);
            if (gone.Any(f => f.Type == ElectricFishType)) room.NextElectric = now.AddSeconds(times.ElectricEvery);

            if (now >= room.NextWave)
            {
                room.NextWave = now.AddSeconds(times.WaveEvery);
                if (room.Fish.Any(f => f.Type == ElectricFishType)) room.NextElectric = now.AddSeconds(times.ElectricEvery);
                room.Fish.Clear();
                for (int i = 0; i < times.FishOnTable; i++) NewFish(room, RandomFishType(), RandomPath(), now, Bank.Random.NextDouble() * 8);
                foreach (FishingPlayer p in room.Everyone) SendUpdateInfo(p);
            }
            if (now >= room.NextBatch && room.Fish.Count(f => f.Type < 100) < times.FishOnTable)
            {
                room.NextBatch = now.AddSeconds(times.BatchEvery);
                Broadcast(room, RCreateFish, (1, NewSchool(room, now).Select(f => FishJson(f, now)).ToArray()));
            }
            if (now >= room.NextElectric && !room.Fish.Any(f => f.Type == ElectricFishType))
            {
                room.NextElectric = DateTime.MaxValue;
                Broadcast(room, RCreateFish, (1, new[] { FishJson(NewFish(room, ElectricFishType, RandomPath(), now), now) }));
            }

            if (room.JackpotFish != null && room.JackpotFish.Gone(now))
            {
                room.JackpotFish = null;
                room.NextJackpot = now.AddSeconds(times.JackpotEvery);
                Broadcast(room, RClearJackpot);
            }
            else if (room.JackpotFish == null && now >= room.NextJackpot)
            {
                room.JackpotFish = MakeFish(room, JackpotFishType, RandomPath(), now);
                Broadcast(room, RCreateJackpotFish, (1, FishJson(room.JackpotFish, now)));
            }

            if (room.DoubleFish != null && room.DoubleFish.Gone(now))
            {
                room.DoubleFish = null;
                room.NextDouble = now.AddSeconds(times.DoubleEvery);
                ResetDouble(room);
                Broadcast(room, RClearDoubleFish);
            }
            else if (room.DoubleFish == null && now >= room.NextDouble)
            {
                room.DoubleFish = MakeFish(room, DoubleFishType, RandomPath(), now);
                ResetDouble(room);
                Broadcast(room, RCreateDoubleFish, (1, FishJson(room.DoubleFish, now)), (2, (int)room.DoubleFish.Life));
            }

            foreach (FishingPlayer p in room.Seats.Where(s => s != null && s.TargetUntil <= now))
            {
                p.TargetUntil = null;
                Broadcast(room, REndTarget, (1, p.PeerId));
            }
            foreach (FishingPlayer bot in room.Seats.Where(s => s != null && s.IsBot && now >= s.NextShot).ToList()) BotShoot(bot, now);
        }

        private void StartTable(FishingRoom room, DateTime now)
        {
            FishingSchedule times = room.Times;
            room.Running = true;
            room.Fish.Clear();
            room.JackpotFish = room.DoubleFish = null;
            room.NextBatch = now;
            room.NextElectric = now.AddSeconds(times.ElectricFirst);
            room.NextJackpot = now.AddSeconds(times.JackpotFirst);
            room.NextDouble = now.AddSeconds(times.DoubleFirst);
            room.NextWave = now.AddSeconds(times.WaveEvery);
            List<FishingFish> first = Enumerable.Range(0, times.FishOnTable / 2)
                .Select(i => NewFish(room, RandomFishType(), RandomPath(), now, Bank.Random.NextDouble() * 8)).ToList();
            Broadcast(room, RCreateFish, (1, first.Select(f => FishJson(f, now)).ToArray()));
        }

        /// <summary>A table left by its last player stops, and its times are the usual again.</summary>
        private static void StopTable(FishingRoom room)
        {
            room.Running = false;
            room.Fish.Clear();
            room.JackpotFish = room.DoubleFish = null;
            room.Times = new FishingSchedule();
        }

        private static void ResetDouble(FishingRoom room)
        {
            foreach (FishingPlayer p in room.Everyone)
            {
                p.Energy = 0f;
                p.Share = 0;
                p.CanGamble = p.Gambled = false;
            }
        }

        /// <summary>A bot fires towards a point of the table; one shot in three hits a fish.</summary>
        private void BotShoot(FishingPlayer bot, DateTime now)
        {
            FishingRoom room = bot.Room;
            bot.NextShot = now.AddSeconds(1 + Bank.Random.NextDouble());
            float gunX = bot.Seat == 1 || bot.Seat == 4 ? -235f : 235f, gunY = bot.Seat <= 2 ? -300f : 300f;
            double dx = Bank.Random.Next(-500, 500) - gunX, dy = Bank.Random.Next(-250, 250) - gunY, length = Math.Sqrt(dx * dx + dy * dy);
            string bulletId = "bot" + bot.PeerId + "-" + NextId();
            Shoot(bot, JObject.FromObject(new { bulletId, velocityX = (float)(dx / length * 1000), velocityY = (float)(dy / length * 1000) }));
            FishingFish fish = room.Fish.Where(f => f.Type < 100 && (now - f.Born).TotalSeconds > 2 && f.Life - (now - f.Born).TotalSeconds > 2)
                .OrderBy(f => Bank.Random.Next()).FirstOrDefault();
            long cost = Spend(bot, bulletId);
            if (fish != null && cost > 0 && Bank.Random.Next(3) == 0) KillFish(bot, fish, cost, bulletId);
        }
        #endregion

        #region Fish
        /// <summary>Small kinds come most often, the big ones seldom.</summary>
        private int RandomFishType()
        {
            double x = Bank.Random.NextDouble();
            return 1 + (int)(FishMultiples.Length * x * x);
        }

        private int RandomPath()
        {
            List<int> road = Paths.listRoad.Values.ElementAt(Bank.Random.Next(Paths.listRoad.Count)).listRoad;
            return road[Bank.Random.Next(road.Count)];
        }

        /// <summary>A school: one to three fish of one kind on neighbouring paths of a road.</summary>
        private List<FishingFish> NewSchool(FishingRoom room, DateTime now)
        {
            List<int> road = Paths.listRoad.Values.ElementAt(Bank.Random.Next(Paths.listRoad.Count)).listRoad;
            int count = Bank.Random.Next(1, 4), first = Bank.Random.Next(road.Count - count + 1), type = RandomFishType();
            return Enumerable.Range(first, count).Select(i => NewFish(room, type, road[i], now)).ToList();
        }

        private FishingFish NewFish(FishingRoom room, int type, int pathId, DateTime now, double age = 0)
        {
            FishingFish fish = MakeFish(room, type, pathId, now, age);
            room.Fish.Add(fish);
            return fish;
        }

        /// <summary>
        /// A fish on the path: bigger kinds swim slower (the path's durations are multiplied by the
        /// speed), and it lives as long as the path takes it.
        /// </summary>
        private FishingFish MakeFish(FishingRoom room, int type, int pathId, DateTime now, double age = 0)
        {
            float speed = type == JackpotFishType ? 2.5f : type == DoubleFishType ? 2f : type == ElectricFishType ? 1.5f : 1f + type * 0.03f;
            // Path ids 44 to 87 run the stored paths 43 to 0 backwards, as the client's RoadProperties does.
            FishPathElement path = Paths.path[(pathId < StoredPaths ? pathId : 2 * StoredPaths - 1 - pathId).ToString()];
            double life = path.duration.Sum() / 10.0 * speed;
            if (type > 100 && room.Times.SpecialFishLife > 0) life = Math.Min(life, room.Times.SpecialFishLife);
            return new FishingFish { Id = ++room.NextFishId, Type = type, PathId = pathId, Speed = speed, Born = now.AddSeconds(-age), Life = life };
        }

        private static string FishJson(FishingFish f, DateTime now)
        {
            return JsonConvert.SerializeObject(new
            {
                fishId = f.Id, fishType = f.Type, pathId = f.PathId, speed = f.Speed, radiusScale = 0f, timeLived = (float)(now - f.Born).TotalSeconds,
            });
        }

        private static string[] TableFish(FishingRoom room, DateTime now)
        {
            return room.Fish.Concat(new[] { room.JackpotFish, room.DoubleFish }).Where(f => f != null && !f.Gone(now)).Select(f => FishJson(f, now)).ToArray();
        }

        /// <summary>
        /// The routes, in canvas units of a 1280 x 720 screen: 44 paths across the table from left
        /// to right at different heights, each of three bent segments, and roads of eleven
        /// neighbouring paths, forwards (roads 301 to 304) and backwards (305 to 308).
        /// </summary>
        private static FishPathConfig MakePaths()
        {
            var config = new FishPathConfig();
            for (int i = 0; i < StoredPaths; i++)
            {
                float from = -300 + (i % 11) * 60, to = 300 - (i * 4 % 11) * 60, bend = i % 2 == 0 ? 80 : -80;
                config.path[i.ToString()] = new FishPathElement
                {
                    x = new List<float> { -760, -250, 250, 760 },
                    y = new List<float> { from, (2 * from + to) / 3, (from + 2 * to) / 3, to },
                    radius = new List<float> { bend, -bend * 0.75f, bend },
                    duration = new List<float> { 55 + i % 5 * 5, 50 + i % 4 * 5, 55 + i % 5 * 5 },
                };
            }
            for (int road = 0; road < 8; road++)
                config.listRoad[(301 + road).ToString()] = new FishRoad { listRoad = Enumerable.Range(road * 11, 11).ToList() };
            return config;
        }
        #endregion

        /// <summary>Queues the reply to everyone at the table.</summary>
        private static void Broadcast(FishingRoom room, int code, params (byte key, object value)[] values)
        {
            foreach (FishingPlayer p in room.Everyone.ToList()) Send(p, code, values);
        }
    }
}
