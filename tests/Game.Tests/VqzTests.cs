/*
 * Plays the VQZ slot through the lobby tile and the client UI against the server's VQZ game. The
 * server's random source is replaced per test by a Rigged sequence, so each spin's reels and pick
 * results are known in advance. Cells turns symbol numbers into the draws that give them, and Lose
 * and Win build 15-cell boards. Open signs a fresh account in and enters a room, and Spin rigs the
 * draws and spins until the reels stop. Dispose puts back the server's random source and clock.
 * Balances are checked on the server account and in the grouped header text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GameServer;
using Host;
using Newtonsoft.Json;
using Tortanix.Scripts.Manager.Games.VQZ;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Random = System.Random;

namespace Game.Tests
{
    /// <summary>The VQZ slot from the lobby tile, against the stand-in's VQZHub, with the reels drawn as each test rigs them.</summary>
    public class VqzTests : ClientTest
    {
        private const string Main = "MultiGameManager/MainContainer/VongQuayZodiac/VQZ_CanvasGame/Main";
        private const string Menu = Main + "/VQZ_MenuView";
        private const string Normal = Main + "/VQZ_NormalView";
        /// <summary>
        /// Pop holds the slot's popups (change bet, auto spin, effects, bonus, x2, messages),
        /// outside the Main canvas.
        /// </summary>
        private const string Pop = "MultiGameManager/PopupContainer/PopupGameContainer/VqzMultiGameContainer";
        private const string Balance = "MultiGameManager/PopupContainer/PopupGameContainer/Header_BackForward/ObjLogin/TxtBalance";

        /// <summary>The draws that give these symbols, cell by cell, row by row.</summary>
        private static IEnumerable<int> Cells(params int[] symbols)
        {
            // For symbol s, sums the weights of symbols 1..s-1, the lowest draw in s's range when
            // draws are matched against running weight sums. For example, with weights starting 5,
            // 3, symbol 3 gives 8.
            return symbols.Select(s => VQZSlot.Weights.Take(s - 1).Sum());
        }

        /// <summary>No line wins and no scatters.</summary>
        private static readonly int[] Lose = { 4, 5, 6, 7, 8, 9, 10, 4, 5, 6, 8, 7, 6, 5, 4 };

        /// <summary>Three 10s on line 1 (two line bets), and the top row given.</summary>
        private static int[] Win(params int[] top)
        {
            // Any top row that is not five long falls back to 4 5 6 7 8. The middle row starts 10
            // 10 10. At 2000 over 20 lines the line bet is 100, so this board pays 2 × 100 = 200.
            return (top.Length == 5 ? top : new[] { 4, 5, 6, 7, 8 }).Concat(new[] { 10, 10, 10, 5, 6, 8, 7, 6, 5, 4 }).ToArray();
        }

        private static VQZManager Vqz { get { return VQZManager.Instance; } }

        private static string Text(string path) { return Get<Text>(path).text; }

        private static bool Active(string path) { GameObject g = Commands.Find(path); return g != null && g.activeInHierarchy; }

        public override void Dispose()
        {
            // The random source goes back to null and the clock back to DateTime.Now, so later
            // tests draw normally.
            Backend.Server.VQZ.Random = null;
            Backend.Server.VQZClock = () => DateTime.Now;
            base.Dispose();
        }

        private static void Rig(params IEnumerable<int>[] values)
        {
            // All boards and picks are flattened into one sequence of draws that the server
            // consumes in order.
            Backend.Server.VQZ.Random = new Rigged(values.SelectMany(v => v));
        }

        private Account Open(string room = "BtnRoom1", Action<Account> before = null)
        {
            // A new random account per call starts at 1000000. before runs on it ahead of login,
            // for example to cut its balance.
            string name = "vq" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Account account = Backend.Server.OpenAccount(name, "123456", false);
            before?.Invoke(account);
            StartLobby();
            Login(name);
            Assert.True(Until(() => GameManager.Instance.IsLogin));
            string tile = Lobby + "/ObjLobby/ObjGameList/VQZ";
            Player.Run("click " + tile);
            Assert.True(Until(() => !Commands.Find(tile + "/Downloading").activeSelf));
            // The first click may only download the game, so the tile is clicked again unless the
            // room chooser is already showing.
            if (!Active(Popups + "/PopupChooseRoom")) Player.Run("click " + tile);
            Player.Run("click " + Popups + "/PopupChooseRoom/" + room);
            // Trial mode is recognised by its TrialMode object, and a real room by the model's
            // GamePlayer.
            Assert.True(Until(() => Vqz != null && (room == "BtnTrial" ? Active(Normal + "/TrialMode") : Vqz.Model.GamePlayer != null)));
            Engine.Run(0.5f);
            return account;
        }

        /// <summary>Runs 10 server auto spins, a second apart, until the server ends the run.</summary>
        private void RunServerAuto(Account a)
        {
            // One second between server spins keeps the 10-spin run within the 120 wait.
            Backend.Server.VQZ.AutoInterval = TimeSpan.FromSeconds(1);
            Player.Run("click " + Menu + "/BtnAuto");
            Get<Toggle>(Pop + "/VQZ_AutoSpinView/ToggleServer").isOn = true;
            Player.Run("click " + Pop + "/VQZ_AutoSpinView/Btn10");
            Assert.True(Until(() => Vqz.Controller.IsAutoServer, 20));
            // The run is over only when the client has left auto mode and the server seat has no
            // Auto run left.
            Assert.True(Until(() => !Vqz.Controller.IsAutoSpin && Backend.Server.VQZ.SeatOf(a).Auto == null, 120));
        }

        private void Spin(params IEnumerable<int>[] values)
        {
            Rig(values);
            // Waiting for the spin button keeps the click from landing while a previous spin or
            // effect is still running.
            Assert.True(Until(() => Get<Button>(Menu + "/BtnSpin").interactable));
            Player.Run("click " + Menu + "/BtnSpin");
            Assert.True(Until(() => Vqz.Controller.IsSpinDone, 20), "reels still turning");
        }

        [Fact]
        public void Open_JoinsRoom1_ShowsItsBackgroundAndSymbols()
        {
            Open();
            Assert.Equal(1, Vqz.Model.RoomId);
            Assert.Equal("BgRoom1", Get<Image>(Normal + "/BgRoom").sprite.name);
            Assert.Equal("Symbol1", Get<Image>(Normal + "/SpinView/ScreenCut/ReelsTable/Column1/Items/1").sprite.name);
            // Room 1's default is 20 lines of 100, shown as "2.000".
            Assert.Equal("2.000", Text(Menu + "/TxtTotalBet"));
            Assert.Same(Vqz.Controller.NormalController, Vqz.CurSubGame);
        }

        [Fact]
        public void ChangeBetAndLines_JoinsTheBetsRoom_WithTheLineData()
        {
            Open();
            Player.Run("click " + Menu + "/BtnChangeBet");
            Player.Run("click " + Pop + "/VQZ_ChangeBetView/BtnOdd");
            Player.Run("click " + Pop + "/VQZ_ChangeBetView/Bet1000");
            Assert.Equal("10.000", Text(Pop + "/VQZ_ChangeBetView/TxtTotalBet"));
            Player.Run("click " + Pop + "/VQZ_ChangeBetView/BtnConfirm");
            Assert.True(Until(() => Vqz.Model.BetValue == 1000 && Vqz.Model.GamePlayer.RoomID == 2));
            Assert.Equal("1,3,5,7,9,11,13,15,17,19", Vqz.Model.LineData);
            Assert.Equal(10, Vqz.Model.LineNumber);
            Assert.True(Until(() => Text(Menu + "/TxtTotalBet") == "10.000"));
            Assert.Equal("BgRoom2", Get<Image>(Normal + "/BgRoom").sprite.name);
        }

        [Fact]
        public void Spin_ShowsTheDrawnSymbolsAndLine_AndPaysIt()
        {
            Account a = Open();
            Spin(Cells(Win()));
            Assert.Equal("Symbol10", Get<Image>(Normal + "/SpinView/ScreenCut/ReelsTable/Column1/Items/2").sprite.name);
            Assert.True(Active(Normal + "/DrawLine/Line1"));
            Assert.False(Active(Normal + "/DrawLine/Line2"));
            Assert.True(Active(Normal + "/SpinView/ScreenCut/ReelsTable/Column3/Items/2/Win"));
            Assert.Equal("200", Text(Menu + "/TxtWin"));
            // One paid spin that wins: 1000000 - 2000 + 200 = 998200, shown in the header as
            // "998.200".
            Assert.Equal(1000000 - 2000 + 200, a.ZonBalance);
            Assert.True(Until(() => Text(Balance) == "998.200"));
        }

        [Fact]
        public void Spin_BigWin_CountsUpInTheEffect()
        {
            Open();
            // The middle row is five 4s, and the prize must be at least 80 line bets of 100, 8000,
            // for the big-win effect to count up to it.
            Spin(Cells(4, 5, 6, 7, 8, 4, 4, 4, 4, 4, 5, 6, 8, 7, 6));
            long prize = Vqz.Model.GamePlayer.SpinData.TotalPrizeValue;
            Assert.True(prize >= 80 * 100);
            string bigwin = Pop + "/VQZ_EffectView/EffectBigwin";
            Assert.True(Until(() => Active(bigwin + "/_bigwin")));
            Assert.True(Until(() => Text(bigwin + "/_txtWinValue") == Utils.NumberGroup(prize), 30));
        }

        [Fact]
        public void AutoSpin_ClientCountAndServerRun_BothEnd()
        {
            Account a = Open();
            // The server's run meets a bonus round on its first spin and makes the three picks itself (5 line bets each).
            int[] bonus = Lose.Take(5).Select((s, i) => new[] { 2, 5, 2, 7, 2 }[i]).Concat(Lose.Skip(5)).ToArray();
            // The draws come in order: 10 losing boards for the client's run, then the bonus board
            // and three picks of 0, then 9 losing boards, making 10 server spins.
            Rig(Enumerable.Repeat(Lose, 10).Select(c => Cells(c)).Concat(new[] { Cells(bonus), new[] { 0, 0, 0 } })
                .Concat(Enumerable.Repeat(Lose, 9).Select(c => Cells(c))).ToArray());
            Player.Run("click " + Menu + "/BtnAuto");
            Assert.Equal("20", Text(Pop + "/VQZ_AutoSpinView/TxtLines"));
            Player.Run("click " + Pop + "/VQZ_AutoSpinView/Btn10");
            // Checked at once: the client enters auto mode on the click itself.
            Assert.True(Vqz.Controller.IsAutoSpin);
            Assert.True(Until(() => !Vqz.Controller.IsAutoSpin, 120));
            // The client's run loses all 10 spins: 1000000 - 10 × 2000 = 980000.
            Assert.Equal(1000000 - 10 * 2000, a.ZonBalance);

            RunServerAuto(a);
            // Twenty paid spins and three picks of 5 line bets of 100: 1000000 - 40000 + 1500 =
            // 961500.
            Assert.Equal(1000000 - 20 * 2000 + 3 * 5 * 100, a.ZonBalance);
            Assert.Same(Vqz.Controller.NormalController, Vqz.CurSubGame);
        }

        [Fact]
        public void AutoSpin_ServerRun_PlaysTheFreeSpinsItWins_OnTopOfItsCount()
        {
            Account a = Open();
            // The top row becomes 3 5 3 7 3, three symbol 3s, which win free spins.
            int[] free = Lose.Take(5).Select((s, i) => new[] { 3, 5, 3, 7, 3 }[i]).Concat(Lose.Skip(5)).ToArray();
            // The 15 boards cover 10 paid spins plus 5 free ones won on spin 9. The free spins
            // lose and cost nothing, so the balance drops only 10 × 2000 and no free spins remain.
            Rig(Enumerable.Repeat(Lose, 8).Concat(new[] { free }).Concat(Enumerable.Repeat(Lose, 6)).Select(c => Cells(c)).ToArray());
            RunServerAuto(a);
            Assert.Equal(0, Backend.Server.VQZ.SeatOf(a).FreeSpins);
            Assert.Equal(1000000 - 10 * 2000, a.ZonBalance);
        }

        [Fact]
        public void FreeSpins_PlayOut_AndTheirTotalIsPaidAtTheEnd()
        {
            Account a = Open();
            int[] win = Win();
            // The first board wins 5 free spins, and each of the 5 rigged free boards wins 200.
            // The total of 1000 is paid at the end: 1000000 - 2000 + 1000 = 999000.
            Spin(Cells(Lose.Take(5).Select((s, i) => new[] { 3, 5, 3, 7, 3 }[i]).Concat(Lose.Skip(5)).ToArray()),
                Cells(win), Cells(win), Cells(win), Cells(win), Cells(win));
            Assert.Equal(5, Vqz.Model.TotalFreeSpin);
            Assert.Same(Vqz.Controller.FreeController, Vqz.CurSubGame);
            Assert.True(Until(() => Active(Pop + "/VQZ_FreeSpinView/Confirm")));
            Assert.True(Until(() => Active(Pop + "/VQZ_FreeSpinView/Result"), 90));
            Assert.Equal("1.000", Text(Pop + "/VQZ_FreeSpinView/Result/TextFreeWin"));
            Assert.Equal(1000000 - 2000 + 1000, a.ZonBalance);
            Assert.True(Until(() => Vqz.CurSubGame == Vqz.Controller.NormalController && Text(Balance) == "999.000", 20));
        }

        [Fact]
        public void Bonus_ThreePicks_PayTheRound()
        {
            Account a = Open();
            // The bonus board is followed by three picks, and the round offers 3 picks.
            Spin(Cells(Lose.Take(5).Select((s, i) => new[] { 2, 5, 2, 7, 2 }[i]).Concat(Lose.Skip(5)).ToArray()), new[] { 0, 1, 2 });
            string bonus = Pop + "/VQZ_BonusView";
            Assert.True(Until(() => Active(bonus)));
            Assert.Equal("3", Text(bonus + "/TxtPicks"));
            foreach (int i in new[] { 4, 7, 9 })
            {
                Player.Run("click " + bonus + "/Items/Item" + i);
                Engine.Run(0.5f);
            }
            // Items 4, 7 and 9 pay 5, 10 and 15 line bets of 100 (item 7 shows "x10"): 30 × 100 =
            // 3000.
            long total = (5 + 10 + 15) * 100;
            Assert.True(Until(() => Active(bonus + "/Result")));
            Assert.Equal("x10", Text(bonus + "/Items/Item7/TxtPrize"));
            Assert.Equal(Utils.NumberGroup(total), Text(bonus + "/Result/TxtResult"));
            Assert.Equal(1000000 - 2000 + total, a.ZonBalance);
            Assert.True(Until(() => !Active(bonus) && Vqz.CurSubGame == Vqz.Controller.NormalController));
        }

        [Fact]
        public void X2_WinThenStopPaysDouble()
        {
            Account a = Open();
            string x2 = Pop + "/VQZ_X2View";
            // The drawn card is card 2, which the pick names.
            Spin(Cells(Win()), new[] { 1 });
            // start already includes the spin's 200. Doubling the stake to 400 and stopping adds
            // only the 200 more, so the balance ends at start + 200.
            long start = a.ZonBalance;
            Assert.True(Until(() => Get<Button>(Menu + "/BtnX2").interactable));
            Player.Run("click " + Menu + "/BtnX2");
            Assert.Equal("200", Text(x2 + "/TxtStake"));
            Player.Run("click " + x2 + "/BtnChoose2");
            Assert.True(Until(() => Text(x2 + "/TxtResult") == "WIN"));
            Assert.Equal("400", Text(x2 + "/TxtStake"));
            Player.Run("click " + x2 + "/BtnStop");
            Assert.True(Until(() => a.ZonBalance == start + 200 && Text(Balance) == Utils.NumberGroup(start + 200)));
            Assert.Same(Vqz.Controller.NormalController, Vqz.CurSubGame);
        }

        [Fact]
        public void X2_StillPlays_AfterASpinRefusedForTheBalance()
        {
            // 2.000 is one spin: it wins 200, and the next spin is refused.
            Open(before: acc => Backend.Server.Bank.Change(acc, x => Backend.Server.Record(x, "test", -998000, 0, 0, 0)));
            // After the cut the balance is exactly 2000: the first spin wins 200, and the second
            // spin is refused, yet x2 on the earlier win still plays.
            string x2 = Pop + "/VQZ_X2View";
            Spin(Cells(Win()), new[] { 1 });
            Player.Run("click " + Menu + "/BtnSpin");
            Assert.True(Until(() => Active(Pop + "/VQZ_MessageView")));
            Player.Run("click " + Pop + "/VQZ_MessageView/BtnOk");
            Assert.True(Until(() => Get<Button>(Menu + "/BtnX2").interactable));
            Player.Run("click " + Menu + "/BtnX2");
            Player.Run("click " + x2 + "/BtnChoose2");
            Assert.True(Until(() => Text(x2 + "/TxtResult") == "WIN"));
            Assert.Equal("400", Text(x2 + "/TxtStake"));
        }

        [Fact]
        public void JackpotHeader_ShowsTheRoomsJackpots_AndTheEvent()
        {
            // Late on a Tuesday: the event waits for Wednesday, one of its days.
            DateTime now = new DateTime(2026, 12, 15, 23, 59, 50);
            // The lambda reads the local now each time, so moving now forward below also moves the
            // server's clock.
            Backend.Server.VQZClock = () => now;
            Open();
            string header = Main + "/VQZ_HeaderView";
            Assert.True(Until(() => Text(header + "/MasterJackpotGeneral") == Utils.NumberGroup(Backend.Server.JackpotOf(201, 1))));
            Assert.Equal(Utils.NumberGroup(Backend.Server.JackpotOf(201, 3)), Text(header + "/GeneralJackpot/MasterContainer/JackpotAmountText"));
            // The event line appears first with a different text. Once the clock passes into the
            // next day, it switches to the fund text.
            Assert.True(Until(() => Active(header + "/MorePromotionNews"), 15));
            string fund = "Th\u1eddi gian \u0111\u1ec3 cu\u1ed9c Fund X2 :";
            Assert.NotEqual(fund, Text(header + "/MorePromotionNews/Text"));
            now = now.AddSeconds(20);
            Assert.True(Until(() => Text(header + "/MorePromotionNews/Text") == fund, 15));
        }

        [Fact]
        public void Guide_StepsThroughItsPages()
        {
            Open();
            Player.Run("click " + Menu + "/BtnGuide");
            string table = Pop + "/VQZ_GuideView/Table";
            // The guide opens on page 1, and Next and Prev move one page each.
            Assert.True(Active(table + "/Content/Page1"));
            Player.Run("click " + table + "/NextButton");
            Assert.True(Active(table + "/Content/Page2"));
            Player.Run("click " + table + "/PrevButton");
            Assert.True(Active(table + "/Content/Page1"));
            Player.Run("click " + table + "/CloseButton");
            Assert.False(Active(table));
        }

        [Fact]
        public void Trial_SpinsALineOfTheDataFile()
        {
            Open("BtnTrial");
            // Trial mode plays from a 50.000.000 balance with a total bet of 200.000.
            Assert.Equal("50.000.000", Text(Normal + "/TrialMode/Balance"));
            Assert.Equal("200.000", Text(Menu + "/TxtTotalBet"));
            Player.Run("click " + Menu + "/BtnSpin");
            Assert.True(Until(() => Vqz.Controller.IsSpinDone, 20));
            // The path climbs five levels from the test output folder to the source tree's VQZ
            // trial config.
            string file = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "../../../../../src/Resources/Configs/VQZ/VQZTrialConfig.txt"));
            // The spin's slot data, serialized to JSON, must appear in that file.
            Assert.Contains(JsonConvert.SerializeObject(Vqz.Model.GamePlayer.SpinData.SlotsData), file);
            Assert.Equal(Utils.NumberGroup(50000000 - 200000 + Vqz.Model.GamePlayer.SpinData.TotalPrizeValue), Text(Normal + "/TrialMode/Balance"));
        }

        [Fact]
        public void Trial_ASmallWinIsNoBigWin()
        {
            Open("BtnTrial");
            // This seed picks line 27 of the data file, which wins 20 line bets of 10.000.
            UnityEngine.Random.InitState(0);
            Player.Run("click " + Menu + "/BtnSpin");
            Assert.True(Until(() => Vqz.Controller.IsSpinDone, 20));
            // The prize of 200000 equals the bet, so the balance returns to 50.000.000, and the
            // big-win effect stays hidden.
            Assert.Equal(200000, Vqz.Model.GamePlayer.SpinData.TotalPrizeValue);
            Assert.False(Active(Pop + "/VQZ_EffectView/EffectBigwin/_bigwin"));
            Assert.Equal("50.000.000", Text(Normal + "/TrialMode/Balance"));
        }

        [Fact]
        public void Message_ASpinWithoutMoneyIsRefused()
        {
            // Cutting 999000 leaves 1000, under the 2000 a spin costs.
            Account a = Open(before: acc => Backend.Server.Bank.Change(acc, x => Backend.Server.Record(x, "test", -999000, 0, 0, 0)));
            Player.Run("click " + Menu + "/BtnSpin");
            Assert.True(Until(() => Active(Pop + "/VQZ_MessageView")));
            Assert.Equal("Số dư không đủ để quay.", Text(Pop + "/VQZ_MessageView/TxtContent"));
            Assert.Equal("VQZ", Text(Pop + "/VQZ_MessageView/TxtTitle"));
            // The refused spin takes nothing from the server balance.
            Assert.Equal(1000, a.ZonBalance);
            // The refused spin ends: the reels stop and the menu comes back.
            Assert.True(Until(() => Vqz.Controller.IsSpinDone && Get<Button>(Menu + "/BtnChangeBet").interactable && Get<Button>(Menu + "/BtnSpin").interactable));
        }

        [Fact]
        public void Rule_BetsMapToRooms()
        {
            Open();
            var c = Vqz.Controller;
            // With 20 lines a bet of 10000 maps to room 3, bets of 1000 and 5000 to room 2, and
            // 100 to room 1.
            c.ChangeBet(10000, 20);
            Assert.Equal(3, Vqz.Model.RoomId);
            c.ChangeBet(1000, 20);
            Assert.Equal(2, Vqz.Model.RoomId);
            c.ChangeBet(5000, 20);
            Assert.Equal(2, Vqz.Model.RoomId);
            c.ChangeBet(100, 20);
            Assert.Equal(1, Vqz.Model.RoomId);
        }

        [Fact]
        public void Rule_LineDataParsing()
        {
            Assert.Equal(new[] { 1, 3, 20 }, CoreData.ParseLineData("1, 3,20"));
            Assert.Equal(new[] { 2 }, CoreData.ParseLineData("2,2,0,21,x,"));
            Assert.Empty(CoreData.ParseLineData(null));
            Assert.Equal("1,2", CoreData.ToLineData(new[] { 1, 2 }));
        }
    }
}
