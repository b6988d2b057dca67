using System;
using System.Collections.Generic;
using System.Linq;
using GameServer;
using Host;
using ObroTor;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>The fishing game's play at a table, each test on its own account, against the stand-in's tables.</summary>
    public class FishingPlayTests : ClientTest
    {
        private const string Table = "UIManager/InGamePanel";
        private const string Dialogs = "UIManager/PopupPanel";
        private const string Seats = "InGameManager/ActorInfoContainObject";
        private string user;
        private long roomId;

        /// <summary>
        /// Looked up in the server's bank on each read, so it reflects payouts and charges the
        /// server has already made.
        /// </summary>
        private Account Me { get { return Backend.Server.Bank.Find(user); } }
        private static BancaGameLogic Game { get { return InGameLogicManager.Instance.bancaGameLogic; } }
        /// <summary>
        /// The seat path follows the main actor's sitting id; for example, sittingId 2 gives
        /// InGameManager/ActorInfoContainObject/Actor2.
        /// </summary>
        private static string Seat { get { return Seats + "/Actor" + Game.mainActor.ActorProperties.sittingId; } }
        private static string Money(long value) { return AppUtils.formatMoney4(value); }

        /// <summary>Steps frames no faster than real time, as the host does, so that the fish live as long on both sides.</summary>
        private static new bool Until(Func<bool> condition, float seconds = 10f)
        {
            var watch = System.Diagnostics.Stopwatch.StartNew();
            float start = Engine.time;
            while (!condition())
            {
                // A timeout returns false instead of throwing, so each caller decides whether to
                // assert on it.
                if (watch.Elapsed.TotalSeconds > seconds) return false;
                // A frame is stepped only while engine time lags wall time; otherwise the loop
                // sleeps 1 ms. For example, after 0.4 s of wall time with engine time 0.3 s ahead
                // of start, one step runs.
                if (Engine.time - start < watch.Elapsed.TotalSeconds) Engine.Step();
                else System.Threading.Thread.Sleep(1);
            }
            return true;
        }

        /// <summary>
        /// A new account with the gem given, at the room's table with no bot, the room's times
        /// changed as the test needs.
        /// </summary>
        private void Sit(string name, long room, long gem, Action<FishingSchedule> times = null, int items = 0)
        {
            // Six hex characters from a new GUID keep the name unique, so each test plays on an
            // account no other test touched.
            user = name + Guid.NewGuid().ToString("N").Substring(0, 6);
            roomId = room;
            Account a = Backend.Server.OpenAccount(user, "123456", false);
            // Gem and the target-item count are written into the account before login, so the
            // client reads them when it signs in.
            Backend.Server.Bank.Change(a, x => { x.Gem = gem; x.FishingTargetItems = items; return 0; });
            StartLobby(inReview: 11);
            Login(user);
            Assert.True(Until(() => GameManager.Instance.IsLogin));
            Player.Run("click " + Lobby + "/ObjLobby/ObjGameList/ObroTor");
            Player.Run("wait 1");
            Player.Run("click " + Lobby + "/ObjLobby/ObjGameList/ObroTor");
            Assert.True(Until(() => Commands.Find("UIManager/LobbyPanel") != null && Commands.Find("UIManager/LobbyPanel").activeInHierarchy));
            // The room changes after login but before the join. The jackpot becomes 1000 stakes:
            // the jackpot test expects 1000 * 1000 in room 9, so a stake of 1000 there. The
            // schedule is reset with bots off before the test's own times are applied.
            Backend.Server.ChangeFishingRoom(room, r =>
            {
                r.Jackpot = 1000 * r.Stake;
                r.Times = new FishingSchedule { Bots = false };
                if (times != null) times(r.Times);
            });
            // Joins through the request directly rather than through a click. Key 1 carries the
            // room id.
            SendRequest.MST_Client_JoinRoom(new Dictionary<byte, object> { { 1, room } });
            Assert.True(Until(() => Commands.Find(Table).activeInHierarchy && Game != null && Game.mainActor != null));
        }

        private int shots;

        /// <summary>Fires one bullet, as the touch does; its id.</summary>
        private string Shot()
        {
            // Ids are the user name plus a running count. Tests zero shots before counting, so 10
            // * shots is what the bullets cost at the 10-gem gun.
            string id = user + "-" + (++shots);
            // The bullet goes straight up, with velocity (0, 1000).
            SendRequest.MST_Client_Shot(new Dictionary<byte, object> { { 1, "{\"bulletId\":\"" + id + "\",\"velocityX\":0,\"velocityY\":1000}" } });
            return id;
        }

        /// <summary>A shot that hits the fish, told by the operation that the fish's kind takes.</summary>
        private void FireAt(Fish fish, Action<Dictionary<byte, object>> hit)
        {
            string id = Shot();
            // Key 1 is the bullet id and key 2 the fish id. The hit callback sends the request for
            // the fish's kind: headshot for normal fish, and jackpot or electric shooting for
            // those special fish.
            hit(new Dictionary<byte, object> { { 1, id }, { 2, fish.fishProperties.fishId } });
        }

        /// <summary>A living fish of the kind, the smallest first.</summary>
        private static Fish Swimming(Func<Fish, bool> kind)
        {
            // Only moving fish that still have a transform count. Ordering by fishType puts normal
            // fish (types below 100) ahead of special types such as 101, 102 and 1000.
            return Game.fishCollection.Where(f => kind(f) && f.fishProperties.currentFishStatus == FISH_STATUS.MOVE && f.GetTransform() != null)
                .OrderBy(f => f.fishProperties.fishType).FirstOrDefault();
        }

        /// <summary>Fires at fish of the kind until one dies, and gives it.</summary>
        private Fish KillOne(Func<Fish, bool> kind, Action<Dictionary<byte, object>> hit)
        {
            // Each try waits up to 0.3 s for the death animation. A miss moves on to a fresh pick,
            // and after 200 shots the test fails.
            for (int i = 0; i < 200; i++)
            {
                Fish fish = null;
                // fish is assigned inside the condition, so once Until returns true it holds the
                // fish that was found.
                Assert.True(Until(() => (fish = Swimming(kind)) != null), "no fish to shoot");
                FireAt(fish, hit);
                if (Until(() => fish.fishProperties.currentFishStatus == FISH_STATUS.PLAY_ANIMTION_DIE, 0.3f)) return fish;
            }
            throw new Xunit.Sdk.XunitException("no kill in 200 shots");
        }

        /// <summary>
        /// FishMultiMoney is indexed by fishType - 1, so fish type 1 reads entry 0. A kill at the
        /// 10-gem gun pays 10 times this multiple.
        /// </summary>
        private static int Multiple(Fish fish) { return Fishing2ApiConfig.Instance.gameData.FishMultiMoney[fish.fishProperties.fishType - 1]; }

        [Fact]
        public void Shoot_TouchFiresAtTheGunsCost_AndAKillPaysItsMultiple()
        {
            Sit("shoot", 1, 50000);
            Assert.Equal(Money(50000), Get<Text>(Seat + "/txtBalanceActor").text);

            Input.mousePosition = new Vector3(640, 500, 0);
            // The button is held for exactly one Step, which fires one touch shot. It is released
            // at once so that later steps fire nothing.
            Input.MouseButtons[0] = true;
            Engine.Step();
            Input.MouseButtons[0] = false;
            Assert.Single(Game.bulletCollection);
            Assert.True(Until(() => Game.bulletCollection.Count == 0));
            Player.Run("wait 0.5");
            long start = Me.Gem;
            // Either the 10-gem shot missed (50000 - 10 = 49990) or it killed something and the
            // reward pushed the balance past 50000.
            Assert.True(start == 49990 || start > 50000);
            Assert.Equal(Money(start), Get<Text>(Seat + "/txtBalanceActor").text);

            shots = 0;
            Fish killed = KillOne(f => f.fishProperties.fishType < 100, SendRequest.MST_Client_Fish_Headshot);
            // For example, 3 shots and a multiple of 4 give start - 30 + 40 as the expected
            // balance.
            long reward = 10L * Multiple(killed);
            Assert.True(Until(() => Me.Gem == start - 10 * shots + reward));
            Assert.True(Until(() => Get<Text>(Seat + "/txtBalanceActor").text == Money(start - 10 * shots + reward)));
            // The floating score text for the kill must show the reward.
            Assert.Contains(Commands.Find("InGameManager/LightingContainerObject").GetComponentsInChildren<ScoreUI>(), s => s.GetComponent<Text>().text == Money(reward));
        }

        [Fact]
        public void Shot_WithoutTheMoney_IsRefused_AndTheConfirmLeadsToTheShop()
        {
            Sit("poor", 2, 15);
            Shot();
            // Room 2 charges 10 per shot here, so 15 gem leaves 5 after the first shot, and the
            // second shot cannot be paid.
            Assert.True(Until(() => Me.Gem == 5 && Get<Text>(Seat + "/txtBalanceActor").text == "5"));
            Shot();
            Assert.True(Until(() => Commands.Find(Dialogs + "/ConfirmPopup")?.activeInHierarchy == true));
            Assert.Equal("not_enough_rik_for_game", Get<Text>(Dialogs + "/ConfirmPopup/messageDisplay_txt").text);
            // The refused shot takes nothing; the balance stays at 5.
            Assert.Equal(5, Me.Gem);
            Player.Run("click " + Dialogs + "/ConfirmPopup/btn_Yes");
            // Checked without stepping: Yes opens the shop within the click itself.
            Assert.True(Commands.Find(Dialogs + "/ShopPopup").activeInHierarchy);
        }

        [Fact]
        public void Fish_ComeOnPaths_LeaveAtTheirEnd_AndTheTableResyncs()
        {
            // Six fish on the table; the test waits until at least three have arrived.
            Sit("fish", 3, 50000, t => t.FishOnTable = 6);
            Assert.True(Until(() => Game.fishCollection.Count >= 3));
            Fish first = Game.fishCollection[0];
            Vector3 at = first.GetTransform().localPosition;
            Engine.Step(0.5f);
            Assert.NotEqual(at, first.GetTransform().localPosition);
            Assert.NotNull(Commands.Find("InGameManager/FishContainObject/Fish" + first.fishProperties.fishId));
            // Forty seconds in 0.5 s steps must bring the first fish to its path's end, leaving it
            // DEATH and out of the collection.
            Engine.Run(40f, 0.5f);
            Assert.Equal(FISH_STATUS.DEATH, first.fishProperties.currentFishStatus);
            Assert.DoesNotContain(first, Game.fishCollection);

            MainActor before = Game.mainActor;
            Game.fishCollection.RemoveALlFish();
            // The client's fish are emptied and OnApplicationPause(false), the resume message, is
            // broadcast. A new main actor and fresh fish show the table was fetched again.
            Engine.Broadcast("OnApplicationPause", false);
            Assert.True(Until(() => Game.mainActor != before && Game.fishCollection.Count >= 3));

            Fish gone = Swimming(f => f.fishProperties.fishType < 100);
            // The fish is removed on the server only, so the client still shows it. The hit on it
            // must then drop it on the client as well.
            Backend.Server.ChangeFishingRoom(roomId, r => r.Fish.RemoveAll(f => f.Id == gone.fishProperties.fishId));
            FireAt(gone, SendRequest.MST_Client_Fish_Headshot);
            Assert.True(Until(() => !Game.fishCollection.Contains(gone)));
            // The seat still shows this account's name after the resync.
            Assert.Equal(user, Get<Text>(Seat + "/txtNameActor").text);
        }

        [Fact]
        public void GunButtons_ChangeTheGun_ItsPrice_AndTheJackpotShare()
        {
            Sit("gun", 1, 50000);
            // From the first gun, next gives price 20 with a 1% jackpot share.
            Player.Run("click " + Seat + "/btnNextGun");
            Assert.True(Until(() => Get<Text>(Seat + "/txtShotPrice").text == "20"));
            Assert.Equal("1%", Get<Text>(Table + "/TxtJackpotRate").text);
            Player.Run("wait 0.4");
            Player.Run("click " + Seat + "/btnPrevGun");
            Player.Run("wait 0.4");
            // A second prev from the first gun wraps to gun 9, priced 5000 with a 5% share.
            Player.Run("click " + Seat + "/btnPrevGun");
            Assert.True(Until(() => Get<Text>(Seat + "/txtShotPrice").text == "5000"));
            Assert.Equal("5%", Get<Text>(Table + "/TxtJackpotRate").text);
            Assert.Equal(9, Game.mainActor.ActorProperties.currentGunID);
        }

        [Fact]
        public void JackpotFish_TakenPaysTheJackpot_WithItsEffectAndNotice_AndAnotherLeavesWithClear()
        {
            // JackpotFirst 0 and JackpotEvery 0.5 bring jackpot fish at once and often. A life of
            // 60 keeps them on the table long enough to be shot.
            Sit("jackpot", 9, 50000, t => { t.JackpotFirst = 0; t.JackpotEvery = 0.5; t.SpecialFishLife = 60; });
            Assert.True(Until(() => Game.fishCollection.FindJackpotFish() != null));
            long jackpot = 1000 * 1000;
            Assert.Equal(Money(jackpot), Get<Text>(Table + "/TxtJackpot").text);
            shots = 0;
            long before = Me.Gem;
            KillOne(f => f.fishProperties.fishType == 1000, SendRequest.MST_Client_Shooting_Jackpot);
            // Adding the shots' cost back isolates the payout. For example, a balance of 1049960
            // from 50000 after 4 shots gives 1049960 - 50000 + 40 = 1000000.
            long won = Me.Gem - before + 10 * shots;
            Assert.True(won >= jackpot);
            Assert.Equal(Money(won), Get<Text>("UIManager/KillJackpotPrefab/TxtMoney").text);
            // The jackpot shown on the table must still read 1000 * 1000 after the take.
            Assert.Equal(Money(jackpot), Get<Text>(Table + "/TxtJackpot").text);
            Assert.Equal(Money(Me.Gem), Get<Text>(Seat + "/txtBalanceActor").text);
            Assert.Contains(Money(won), Get<Text>(Table + "/ChatUI/MsgList_txt").text);

            // With a life of 0.5 the next jackpot fish leaves unshot and must end with DEATH
            // status.
            Backend.Server.ChangeFishingRoom(roomId, r => r.Times.SpecialFishLife = 0.5);
            Fish next = null;
            Assert.True(Until(() => (next = Swimming(f => f.fishProperties.fishType == 1000)) != null));
            Assert.True(Until(() => !Game.fishCollection.Contains(next)));
            Assert.Equal(FISH_STATUS.DEATH, next.fishProperties.currentFishStatus);
        }

        [Fact]
        public void JackpotTake_IsListedInTheRanksJackpotTab()
        {
            Sit("listed", 9, 50000, t => { t.JackpotFirst = 0; t.SpecialFishLife = 60; });
            shots = 0;
            long before = Me.Gem;
            KillOne(f => f.fishProperties.fishType == 1000, SendRequest.MST_Client_Shooting_Jackpot);
            // Worked out the same way as in the jackpot test, so it matches the amount the rank
            // list should show.
            long won = Me.Gem - before + 10 * shots;
            // Leaves the table through its confirm, then opens the rank popup's jackpot tab.
            Player.Run("click " + Table + "/BtnBack");
            Player.Run("click " + Dialogs + "/ConfirmPopup/btn_Yes");
            Player.Run("click UIManager/LobbyPanel/BtnRank");
            Player.Run("click " + Dialogs + "/RankPopup/TopJackpot");
            Assert.True(Until(() => Commands.Find(Dialogs + "/RankPopup").GetComponentsInChildren<TopJackpotElement>()
                .Any(e => e.nameText.text == user && e.moneyText.text == Money(won))));
        }

        [Fact]
        public void ElectricFish_ComesAgain_AfterTheTurnoverSweepsIt()
        {
            // Electric fish come at once and then every 1, with a wave every 3. A second electric
            // fish with a different id shows that one came again after the sweep.
            Sit("sweep", 2, 50000, t => { t.ElectricFirst = 0; t.ElectricEvery = 1; t.WaveEvery = 3; });
            Fish swept = null;
            Assert.True(Until(() => (swept = Swimming(f => f.fishProperties.fishType == 101)) != null));
            Assert.True(Until(() => Swimming(f => f.fishProperties.fishType == 101 && f.fishProperties.fishId != swept.fishProperties.fishId) != null));
        }

        [Fact]
        public void ElectricFish_KillsAChain_WithLightning_AndTheSeatShowsWhatItPaid()
        {
            Sit("electric", 1, 50000, t => { t.ElectricFirst = 0; t.FishOnTable = 10; });
            // Ten fish on the table and at least three normal ones, so the electric kill has fish
            // to chain to.
            Assert.True(Until(() => Swimming(f => f.fishProperties.fishType == 101) != null && Game.fishCollection.Count(f => f.fishProperties.fishType < 100) >= 3));
            shots = 0;
            long before = Me.Gem;
            KillOne(f => f.fishProperties.fishType == 101, SendRequest.MST_Client_Shooting_Electric_Fish);
            // Normal fish dying just after the electric kill are taken as its chain. Each pays 10
            // times its multiple; for example, multiples 2 and 5 sum to 70.
            List<Fish> chain = Game.fishCollection.Where(f => f.fishProperties.fishType < 100 && f.fishProperties.currentFishStatus == FISH_STATUS.PLAY_ANIMTION_DIE).ToList();
            Assert.NotEmpty(chain);
            long paid = chain.Sum(f => 10L * Multiple(f));
            Assert.True(Until(() => Me.Gem == before - 10 * shots + paid));
            Assert.NotNull(Commands.Find("InGameManager/LightingContainerObject/LightingLinePrefab"));
            Assert.StartsWith("electric fish", Get<Text>(Table + "/TxtTestData").text);
            Assert.True(Until(() => Get<Text>(Seat + "/effectKillElectricFish/TxtMoney")?.text == Money(paid)));
            Assert.Contains(Money(paid), Get<Text>(Table + "/ChatUI/MsgList_txt").text);
        }

        [Fact]
        public void DoubleFish_FillsTheEnergyBar_ThenTheGambleDoublesOrLosesTheShare()
        {
            Sit("double", 2, 500000, t => { t.DoubleFirst = 0; t.DoubleEvery = 0; });
            Assert.True(Until(() => Game.fishCollection.FindDoubleFish() != null && Commands.Find(Table + "/BoxX2").activeInHierarchy));
            bool won = false, lost = false;
            // Plays up to 12 rounds and stops once both a win and a loss have been seen, since the
            // gamble's outcome comes from the server.
            for (int round = 0; round < 12 && !(won && lost); round++)
            {
                while (!Commands.Find(Table + "/EffectShining").activeInHierarchy)
                {
                    Assert.True(Until(() => Swimming(f => f.fishProperties.fishType == 102) != null));
                    float energy = Get<Image>(Table + "/ImgEnergyX2").fillAmount;
                    Fish killed = KillOne(f => f.fishProperties.fishType < 100, SendRequest.MST_Client_Fish_Headshot);
                    // Each kill fills the bar by the fish's multiple / 5, capped at 1. For
                    // example, 0.4 and a multiple of 2 must reach at least 0.8, less 0.001 for
                    // float error.
                    Assert.True(Until(() => Get<Image>(Table + "/ImgEnergyX2").fillAmount >= Math.Min(1f, energy + Multiple(killed) / 5f) - 0.001f));
                }
                Assert.Equal(1f, Get<Image>(Table + "/ImgEnergyX2").fillAmount);
                Player.Run("click " + Table + "/BoxX2");
                string popup = Dialogs + "/DoubleRewardPopup";
                Assert.True(Until(() => Commands.Find(popup)?.activeInHierarchy == true));
                // The share uses dots as thousands separators, which are removed before parsing:
                // "12.000" gives 12000.
                long share = long.Parse(Get<Text>(popup + "/Amount" + Game.mainActor.ActorProperties.sittingId).text.Replace(".", ""));
                Assert.True(share > 0);
                long before = Me.Gem;
                Player.Run("click " + popup + "/BtnDouble");
                Assert.True(Until(() => Me.Gem != before));
                // A win adds the share and a loss takes it away. The result text then shows twice
                // the share on a win and 0 on a loss.
                bool win = Me.Gem == before + share;
                Assert.True(win || Me.Gem == before - share);
                Assert.True(Until(() => Commands.Find(popup + (win ? "/ImgWin" : "/ImgLose")).activeInHierarchy));
                Assert.Equal(Money(win ? 2 * share : 0), Get<Text>(popup + "/TxtResult").text);
                Assert.Equal(0f, Get<Image>(Table + "/ImgEnergyX2").fillAmount);
                Assert.Equal(Money(Me.Gem), Get<Text>(Seat + "/txtBalanceActor").text);
                won |= win;
                lost |= !win;
                Player.Run("click " + popup + "/btn_Close");
            }
            Assert.True(won && lost);
        }

        [Fact]
        public void TargetItem_TurnsOnAutoAim_AndEndsAfterItsTurn()
        {
            // TargetTurn 2 and one target item: using the item must drop the count to 0 and fill
            // the cooldown.
            Sit("item", 3, 50000, t => t.TargetTurn = 2, items: 1);
            Assert.Equal("1", Get<Text>(Table + "/TxtItemTarget").text);
            Assert.True(Until(() => Swimming(f => true) != null));
            Player.Run("click " + Table + "/BtnItemTarget");
            Assert.True(Until(() => Commands.Find(Seat + "/imgIconCursorTarget").activeInHierarchy));
            Assert.Equal("0", Get<Text>(Table + "/TxtItemTarget").text);
            Assert.Equal(1f, Get<Image>(Table + "/ImgItemTargetCooldown").fillAmount);
            // A touch in the screen corner still sends a bullet whose targetFishId names the
            // locked fish's object.
            Input.mousePosition = new Vector3(0, 0, 0);
            Input.MouseButtons[0] = true;
            Engine.Step();
            Input.MouseButtons[0] = false;
            Bullet bullet = Game.bulletCollection.Single();
            Assert.NotNull(TouchManager.instance.GetFishTarget());
            Assert.Equal(TouchManager.instance.GetFishTarget().name, "Fish" + bullet.bulletProperties.targetFishId);
            // After its turn the cursor hides, the cooldown reads 0 and no fish stays targeted.
            // With no items left, a further click does not bring it back.
            Assert.True(Until(() => !Commands.Find(Seat + "/imgIconCursorTarget").activeInHierarchy));
            Assert.Equal(0f, Get<Image>(Table + "/ImgItemTargetCooldown").fillAmount);
            Assert.Null(TouchManager.instance.GetFishTarget());
            Player.Run("click " + Table + "/BtnItemTarget");
            Player.Run("wait 0.5");
            Assert.False(Commands.Find(Seat + "/imgIconCursorTarget").activeInHierarchy);
        }

        [Fact]
        public void OfflineDemo_SpawnsFishAndChangesTheGun_WithNoServer()
        {
            // No account is opened here: the demo login is used, and the offline screen runs its
            // own game logic without the table server.
            user = "demo";
            StartLobby(inReview: 11);
            Login("demo");
            Assert.True(Until(() => GameManager.Instance.IsLogin));
            Player.Run("click " + Lobby + "/ObjLobby/ObjGameList/ObroTor");
            Player.Run("wait 1");
            Player.Run("click " + Lobby + "/ObjLobby/ObjGameList/ObroTor");
            Assert.True(Until(() => Commands.Find("UIManager/LobbyPanel") != null && Commands.Find("UIManager/LobbyPanel").activeInHierarchy));
            Player.Run("click UIManager/LobbyPanel/BtnOffline");
            Assert.Equal(SCREEN_CODE.OFFLINE, ScreenManager.Instance.currentScreen);
            BancaGameLogic offline = LogicOffline.Instance.bancaGameLogic;
            Engine.Run(1f);
            Assert.True(offline.fishCollection.Count >= 20);
            Assert.True(offline.fishCollection.All(f => f.GetTransform() != null));
            string seat = Seats + "/Actor1";
            // Offline seat 1 starts at 100000, and one shot at gun 2 takes 20 at once after a
            // single step.
            Assert.Equal(Money(100000), Get<Text>(seat + "/txtBalanceActor").text);
            Player.Run("click " + seat + "/btnNextGun");
            Assert.Equal("20", Get<Text>(seat + "/txtShotPrice").text);
            Assert.Equal(2, offline.mainActor.ActorProperties.currentGunID);
            Input.mousePosition = new Vector3(640, 500, 0);
            Input.MouseButtons[0] = true;
            Engine.Step();
            Input.MouseButtons[0] = false;
            Assert.Equal(Money(100000 - 20), Get<Text>(seat + "/txtBalanceActor").text);
            Player.Run("click " + Table + "/BtnBack");
            Player.Run("click " + Dialogs + "/ConfirmPopup/btn_Yes");
            Assert.Equal(SCREEN_CODE.LOBBY, ScreenManager.Instance.currentScreen);
            // Back in the lobby, the balance shows the demo account's gem from the server's bank
            // rather than the offline balance.
            Assert.Equal(Money(Backend.Server.Bank.Find("demo").Gem), Get<Text>("UIManager/LobbyPanel/TxtInGameBalance").text);
        }
    }
}
