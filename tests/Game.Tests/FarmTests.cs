/*
 * Drives the Farm slot end to end from the lobby and checks what the client shows against what the
 * server pays. Open makes a fresh account, enters the game from the lobby tile and, for real play,
 * switches to Zon in room 1. Rig queues the exact values the server's Farm draw will hand out.
 * Cells turns symbol numbers into those values, and Line1 lays out a 15-cell grid with a single
 * line win. Each test queues draws before it spins, and Dispose clears the queue so no draws carry
 * over to the next test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameServer;
using Host;
using Tortanix.Scripts.Enums;
using Tortanix.Scripts.Manager.Games.Farm;
using Tortanix.Scripts.Managers.Games.MultiGames;
using Tortanix.Scripts.Models.Games.Farm;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Random = System.Random;

namespace Game.Tests
{
    /// <summary>The Farm slot from the lobby tile, against the stand-in's FarmHub, with the reels drawn as each test rigs them.</summary>
    public class FarmTests : ClientTest
    {
        private const string Main = "MultiGameManager/MainContainer/BaoXiNongTrai/BXN_CanvasGame/Main";
        private const string Menu = Main + "/BXN_MenuView";
        private const string Pop = "MultiGameManager/PopupContainer/PopupGameContainer/FMultiGameContainer";
        private const string Balance = "MultiGameManager/PopupContainer/PopupGameContainer/Header_BackForward/ObjLogin/TxtBalance";

        private static IEnumerable<int> Cells(params int[] symbols)
        {
            // Symbol s becomes the total weight of symbols 1 to s-1, so symbol 1 maps to 0 and
            // each later symbol maps to the running sum of the weights before it.
            return symbols.Select(s => CowboySlot.Weights.Take(s - 1).Sum());
        }

        /// <summary>
        /// The top and bottom rows used by default, written as symbol numbers in the same order as
        /// the grid is read.
        /// </summary>
        private static readonly int[] Top = { 4, 5, 6, 7, 8 }, Bottom = { 8, 7, 6, 5, 4 };

        /// <summary>Symbol x count times from the left of the middle row (line 1), and no other win.</summary>
        private static int[] Line1(int x, int count, int[] top = null)
        {
            // Take(5) trims the padding, so Line1(11, 3) gives a middle row of 11,11,11,4,5, and
            // Line1(1, 5) gives five 1s with no padding left.
            int[] middle = Enumerable.Repeat(x, count).Concat(new[] { 4, 5 }).Take(5).ToArray();
            // Grids are read row by row, top then middle then bottom, 15 cells in all; a caller's
            // top row replaces the default one.
            return (top ?? Top).Concat(middle).Concat(Bottom).ToArray();
        }

        private static FarmManager Farm { get { return FarmManager.Instance; } }

        private static string Text(string path) { return Get<Text>(path).text; }

        public override void Dispose()
        {
            // Draws left unused by a test would otherwise feed the next test's spins.
            Backend.Server.Farm.Random = null;
            base.Dispose();
        }

        private static void Rig(params IEnumerable<int>[] values)
        {
            // All sequences are flattened into one queue in argument order, so each spin, free
            // spin or X2 draw takes the next values in turn.
            Backend.Server.Farm.Random = new Rigged(values.SelectMany(v => v));
        }

        /// <summary>A new account opens Farm from the lobby tile (in trial play), then plays Zon in room 1 unless told to stay.</summary>
        private Account Open(bool real = true, Action<Account> before = null)
        {
            // A random 8-hex-digit suffix gives every test a new account with the starting balance
            // of 1.000.000.
            string name = "fm" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Account account = Backend.Server.OpenAccount(name, "123456", false);
            // Runs before the client logs in, so server-side setup such as free tickets is already
            // in place when the game opens.
            before?.Invoke(account);
            StartLobby();
            Login(name);
            Assert.True(Until(() => GameManager.Instance.IsLogin));
            string tile = Lobby + "/ObjLobby/ObjGameList/Farm";
            Player.Run("click " + tile);
            Engine.Run(1f);
            Player.Run("click " + tile);
            // Entry is complete only once the manager exists, the menu is built and the server has
            // given the account a seat.
            Assert.True(Until(() => Farm != null && Commands.Find(Menu) != null && Backend.Server.Farm.SeatOf(account) != null));
            Engine.Run(0.5f);
            if (real)
            {
                Player.Run("click " + Menu + "/BtnChangeBet");
                Player.Run("click " + Pop + "/BXN_ChangeBetView/BtnZon");
                Assert.True(Until(() => Farm.Controller.IsPlayReal && Farm.Model.GamePlayer != null));
                // Room 1 shows as "100" in the header, which matches the 100-per-line bet derived
                // in the first test.
                Farm.Controller.ChangeBet(1);
                Assert.True(Until(() => Text(Main + "/BXN_HeaderView/TxtRoom") == "100"));
            }
            return account;
        }

        private void Spin(params IEnumerable<int>[] values)
        {
            // The queue must be filled before the click, because the server draws as soon as the
            // spin request arrives.
            Rig(values);
            Assert.True(Until(() => Get<Button>(Menu + "/BtnSpin").interactable));
            Player.Run("click " + Menu + "/BtnSpin");
            // Waits up to 20 seconds of engine time for the reels to stop.
            Assert.True(Until(() => Farm.Controller.IsSpinDone, 20), "reels still turning");
        }

        [Fact]
        public void Open_StartsInTrial_ThenZonJoinsTheRoom_AndLinesChangeTheBet()
        {
            Open();
            // The bet starts at 25 lines at 100 per line: one line fewer gives 24 and 2.400, so
            // 2.500 / 100 = 25.
            Assert.Equal("2.500", Text(Menu + "/TxtTotalBet"));
            Player.Run("click " + Menu + "/BtnChangeBet");
            Player.Run("click " + Pop + "/BXN_ChangeBetView/BtnLineDown");
            Assert.Equal("24", Text(Pop + "/BXN_ChangeBetView/TxtLine"));
            Assert.Equal("2.400", Text(Menu + "/TxtTotalBet"));
            // Opening the game and changing the bet do not charge the account.
            Assert.Equal("1.000.000", Text(Balance));
        }

        [Fact]
        public void Spin_SendsSlotsData_ShowsTheLine_AndPaysIt()
        {
            Account a = Open();
            Spin(Cells(Line1(11, 3)));
            Assert.Equal(string.Join(",", Line1(11, 3)), Farm.Model.GamePlayer.SpinData.SlotsData);
            Assert.Equal(Line1(11, 3), Farm.Model.ListSlot);
            Assert.Equal("Symbol11", Get<Image>(Main + "/BXN_NormalView/SpinView/Items/Item6").sprite.name);
            Assert.Equal(1, Farm.Model.GamePlayer.SpinData.PrizeLines.Single().LineID);
            Assert.Equal("2.000", Text(Menu + "/TxtWin"));
            Assert.Equal(1000000 - 2500 + 2000, a.ZonBalance);
            Assert.True(Until(() => Text(Balance) == "999.500"));
        }

        [Fact]
        public void Spin_RefusedForTheBalance_StopsTheReels_AndTheMenuComesBack()
        {
            Account a = Open();
            // Takes 999.000 off the balance, leaving 1.000, which is below the 2.500 bet.
            Backend.Server.Bank.Change(a, x => Backend.Server.Record(x, "test", -999000, 0, 0, 0));
            Player.Run("click " + Menu + "/BtnSpin");
            Assert.True(Until(() => Commands.Find(Pop + "/BXN_MessageView") != null && Commands.Find(Pop + "/BXN_MessageView").activeSelf));
            Assert.Equal("Số dư không đủ để quay.", Text(Pop + "/BXN_MessageView/TxtContent"));
            // After a refusal the client must still end the spin and enable both buttons again, or
            // the player is stuck.
            Assert.True(Until(() => Farm.Controller.IsSpinDone && Get<Button>(Menu + "/BtnChangeBet").interactable && Get<Button>(Menu + "/BtnSpin").interactable));
            // The refused spin charges nothing.
            Assert.Equal(1000, a.ZonBalance);
        }

        [Fact]
        public void AutoSpin_RunsItsCount()
        {
            Open();
            int[] lose = Top.Concat(new[] { 9, 10, 11, 4, 5 }).Concat(Bottom).ToArray();
            Rig(Enumerable.Repeat(Cells(lose), 10).ToArray());
            Player.Run("click " + Menu + "/BtnAuto");
            Player.Run("click " + Pop + "/BXN_AutoSpinView/Main/BtnSpin10");
            // Choosing a count switches the active sub-game at once; it switches back to normal
            // play only after all 10 spins have run.
            Assert.Same(Farm.Controller.AutoController, Farm.CurSubGame);
            Assert.True(Until(() => Farm.Model.TotalAutoSpin == 0 && Farm.CurSubGame == Farm.Controller.NormalController, 120));
            Assert.True(Get<Button>(Menu + "/BtnSpin").interactable);
        }

        [Fact]
        public void AutoSpin_OnTheServer_StopsWhenTheBalanceIsDownToTheLimit()
        {
            Account a = Open();
            int[] lose = Top.Concat(new[] { 9, 10, 11, 4, 5 }).Concat(Bottom).ToArray();
            // Shortens the server's pause between automatic spins so the run ends inside the
            // 30-second wait.
            Backend.Server.Farm.AutoInterval = TimeSpan.FromSeconds(0.5);
            try
            {
                // Only three losing grids are queued because the run must stop after two:
                // 1.000.000 - 2 × 2.500 = 995.000 reaches the high-balance limit typed below.
                Rig(Enumerable.Repeat(Cells(lose), 3).ToArray());
                string auto = Pop + "/BXN_AutoSpinView";
                Player.Run("click " + Menu + "/BtnAuto");
                Player.Run("click " + auto + "/Main/BtnSpinALl");
                Player.Run("type " + auto + "/Auto/InputHighBalance 995000");
                Player.Run("click " + auto + "/Auto/BtnStart");
                Assert.True(Until(() => Backend.Server.Farm.SeatOf(a).Auto == null && !Farm.Controller.IsAutoServer, 30));
                Assert.Equal(1000000 - 2 * 2500, a.ZonBalance);
                Assert.False(Farm.Controller.IsAutoSpin);
            }
            finally
            {
                // Puts the interval back to 4 seconds so later tests do not run with the short
                // pause.
                Backend.Server.Farm.AutoInterval = TimeSpan.FromSeconds(4);
            }
        }

        [Fact]
        public void AutoSpin_ARefusedStopStartsNoRun_SoAHandSpinGivesTheMenuBack()
        {
            Open();
            string auto = Pop + "/BXN_AutoSpinView";
            Player.Run("click " + Menu + "/BtnAuto");
            Player.Run("click " + auto + "/Main/BtnSpinALl");
            // "12ab" is not a number, so Start raises a message instead of starting an automatic
            // run.
            Player.Run("type " + auto + "/Auto/InputLowBalance 12ab");
            Player.Run("click " + auto + "/Auto/BtnStart");
            Assert.True(Commands.Find(Pop + "/BXN_MessageView").activeSelf);
            Player.Run("click " + Pop + "/BXN_MessageView/BtnOk");
            Player.Run("click " + auto + "/BtnClose");
            // No automatic run exists to end the spin, so this hand spin alone has to hand the
            // menu back.
            Spin(Cells(Line1(11, 3)));
            Assert.True(Until(() => Get<Button>(Menu + "/BtnSpin").interactable && Get<Button>(Menu + "/BtnChangeBet").interactable));
        }

        [Fact]
        public void Bonus_PicksThenTheEndPaysPrizePlusLines()
        {
            Account a = Open();
            // The same line win as the plain spin, but with symbol 2 three times on the top row,
            // which produces bonus data.
            Spin(Cells(Line1(11, 3, new[] { 2, 5, 2, 7, 2 })));
            Assert.NotNull(Farm.Model.BonusData.BonusItemsData);
            string bonus = Pop + "/BXN_BonusView";
            Assert.True(Until(() => Commands.Find(bonus) != null && Commands.Find(bonus).activeSelf));
            // Read after the spin, so the 2.000 line win is already paid and only the bonus is
            // added from here on.
            long before = a.ZonBalance;
            Player.Run("click " + bonus + "/Entries/Entry4");
            Assert.True(Until(() => Farm.Model.BonusData.CurrentTurn == 1));
            Player.Run("click " + bonus + "/Entries/Entry7");
            Assert.True(Until(() => Farm.Model.BonusData.CurrentTurn == 2));
            // Auto picks the remaining entries; the prize is the sum of every item's value,
            // whether the player or auto picked it.
            Player.Run("click " + bonus + "/BtnAuto");
            long total = Farm.Model.GamePlayer.BonusGame.BonusItemsData.Sum(i => i.PrizeValue);
            Assert.True(Until(() => Commands.Find(bonus + "/Result").activeSelf));
            Assert.Equal(before + total, a.ZonBalance);
            Assert.True(Until(() => !Commands.Find(bonus).activeSelf && Farm.CurSubGame == Farm.Controller.NormalController));
            // The total shown in the win box is the bonus prize plus the 2.000 line win.
            Assert.Equal(Utils.NumberGroup(total + 2000), Text(Menu + "/TxtWin"));
        }

        [Fact]
        public void X2_WinDoublesTheStake_AndALoseTakesIt()
        {
            Account a = Open();
            string x2 = Pop + "/BXN_X2View";
            // The drawn cards are card 2, then card 1; the player picks card 2 both times.
            Spin(Cells(Line1(11, 3)), new[] { 1, 0 });
            long start = a.ZonBalance;
            Player.Run("click " + Menu + "/BtnX2");
            // The stake is the 2.000 line win.
            Assert.Equal("2.000", Text(x2 + "/TxtStake"));
            Player.Run("click " + x2 + "/BtnChoose2");
            Assert.True(Until(() => Text(x2 + "/TxtResult") == "WIN"));
            // Winning doubles the 2.000 stake, so the balance goes up by 2.000.
            Assert.Equal(start + 2000, a.ZonBalance);
            Player.Run("click " + x2 + "/BtnChoose2");
            Assert.True(Until(() => Text(x2 + "/TxtResult") == "LOSE"));
            // The second round is played with the doubled 4.000 stake, so losing it takes the
            // balance from start + 2.000 to start - 2.000.
            Assert.Equal(start - 2000, a.ZonBalance);
            Assert.True(Until(() => !Commands.Find(x2).activeSelf && Text(Balance) == Utils.NumberGroup(start - 2000)));
            Assert.Same(Farm.Controller.NormalController, Farm.CurSubGame);
        }

        [Fact]
        public void FreeSpins_AWinThenARetrigger_AddToTheRun_AndTheEndPaysAll()
        {
            Account a = Open();
            // Three symbol 3s on the top row, with a middle row that gives no line win.
            int[] scatters = new[] { 3, 5, 3, 7, 3, 9, 10, 11, 4, 5 }.Concat(Bottom).ToArray();
            IEnumerable<int> win = Cells(Line1(11, 3));
            // The draws are used in this order: the triggering spin, then a win, then a second
            // scatter grid that retriggers, then 8 more wins. That makes 5 + 5 = 10 free spins, 9
            // of which win.
            Spin(new[] { Cells(scatters), win, Cells(scatters) }.Concat(Enumerable.Repeat(win, 8)).ToArray());
            // After the triggering spin, 5 free spins are counted.
            Assert.Equal(5, Farm.Model.TotalFreeSpin);
            // Free-spin winnings are not paid until the run ends, so this balance still leaves out
            // all of them.
            long before = a.ZonBalance;
            string result = Pop + "/BXN_FreeSpinView/ResultPopup";
            Assert.True(Until(() => Commands.Find(result) != null && Commands.Find(result).activeSelf, 60));
            Assert.Equal("RETRIGGER 10 TIMES", Text(result + "/TxtWinValue"));
            // 9 winning free spins × 2.000 = 18.000, paid in one amount at the end.
            Assert.Equal("18.000", Text(result + "/TxtTotalFree"));
            Assert.Equal(before + 18000, a.ZonBalance);
            Assert.True(Until(() => Farm.CurSubGame == Farm.Controller.NormalController && Text(Balance) == Utils.NumberGroup(before + 18000)));
        }

        [Fact]
        public void FreeTickets_AreFarmsOwn_AndJoinTheirRoom()
        {
            Account a = Open(false, x =>
            {
                // Tickets for another game id must not affect Farm; only the Farm tickets for room
                // 2 should take effect.
                Backend.Server.GiveFreeTickets(x, 203, 1, 5);
                Backend.Server.GiveFreeTickets(x, FarmServerHub.GameId, 2, 3);
            });
            Assert.True(Until(() => Farm.Model.RoomId == 2 && Farm.Model.FreeTickets == 3));
            // The server seat moves to the ticket's room as well, not just the client model.
            Assert.Equal(2, Backend.Server.Farm.SeatOf(a).Room);
        }

        [Fact]
        public void FreeSpins_StartedMinimized_ShowTheSpinsLeftOnReturn()
        {
            Account a = Open();
            int[] scatters = new[] { 3, 5, 3, 7, 3, 9, 10, 11, 4, 5 }.Concat(Bottom).ToArray();
            // Five winning grids after the trigger cover the 5 free spins.
            Rig(new[] { Cells(scatters) }.Concat(Enumerable.Repeat(Cells(Line1(11, 3)), 5)).ToArray());
            Assert.True(Until(() => Get<Button>(Menu + "/BtnSpin").interactable));
            Player.Run("click " + Menu + "/BtnSpin");
            // Opening another game minimizes Farm while its free spins are still running.
            MultiGameManager.Instance.AddGame(EGame.TaiXiu);
            Assert.True(Until(() => Farm.Controller.FreeController._isFreeSpinMinimize && Farm.Model.TotalFreeSpin < 4, 30));

            MultiGameManager.Instance.AddGame(EGame.Farm);
            string view = Pop + "/BXN_FreeSpinView";
            Assert.False(Commands.Find(view + "/StartPopup").activeSelf);
            Assert.True(Commands.Find(view + "/WinPopup").activeInHierarchy);
            // On return the win popup shows the number of free spins still left, not the start
            // popup.
            Assert.Equal(Farm.Model.TotalFreeSpin.ToString(), Text(view + "/WinPopup/TxtTimeCountdown"));
            Assert.True(Until(() => Farm.CurSubGame == Farm.Controller.NormalController, 60));
        }

        [Fact]
        public void Jackpot_PaysTheRoomsJackpot_AndTheMessageShows()
        {
            Account a = Open();
            // Read before the spin, so the expected payout uses the jackpot as it stands when the
            // spin is made.
            long jackpot = Backend.Server.Farm.Jackpot(1, 1);
            Spin(Cells(Line1(1, 5)));
            Assert.True(Farm.Controller.IsJackpot);
            Assert.Equal(1000000 - 2500 + jackpot + 25, a.ZonBalance);
            Assert.True(Until(() => Commands.Find(Pop + "/BXN_MessageView") != null && Commands.Find(Pop + "/BXN_MessageView").activeSelf));
            Assert.Contains("nổ hũ", Text(Pop + "/BXN_MessageView/TxtContent"));
            Assert.True(Until(() => Commands.Find(Pop + "/BXN_EffectView/Effect2").activeSelf, 5));
        }

        [Fact]
        public void Trial_SpinsALineOfTheDataFile()
        {
            Account a = Open(false);
            Assert.False(Farm.Controller.IsPlayReal);
            // Trial play starts from its own 50.000.000 balance.
            Assert.Equal("50.000.000", Text(Main + "/BXN_NormalView/TrialMode/Balance"));
            Player.Run("click " + Menu + "/BtnSpin");
            Assert.True(Until(() => Farm.Controller.IsSpinDone, 20));
            Assert.Equal(15, Farm.Model.ListSlot.Count);
            SpinData spin = Farm.Model.GamePlayer.SpinData;
            // The trial balance is the starting amount less the bet plus the line prize, all
            // worked out on the client.
            Assert.Equal(Utils.NumberGroup(50000000 - spin.TotalBetValue + spin.PayLinePrizeValue), Text(Main + "/BXN_NormalView/TrialMode/Balance"));
            // Trial spins never touch the account's Zon balance.
            Assert.Equal(1000000, a.ZonBalance);
        }

        [Fact]
        public void Trial_TheLastLineOfTheDataFilePaysItsWin()
        {
            Open(false);
            // This seed picks the file's last line, which wins 400.000.
            UnityEngine.Random.InitState(12);
            Player.Run("click " + Menu + "/BtnSpin");
            Assert.True(Until(() => Farm.Controller.IsSpinDone, 20));
            Assert.Equal(400000, Farm.Model.GamePlayer.SpinData.PayLinePrizeValue);
            Assert.Equal("400.000", Text(Menu + "/TxtWin"));
            // 50.000.000 + 400.000 = 50.400.000, so reaching 50.200.000 means the trial bet here
            // is 200.000.
            Assert.Equal("50.200.000", Text(Main + "/BXN_NormalView/TrialMode/Balance"));
        }

        [Fact]
        public void SlotsData_ReadsTheFirst15Numbers()
        {
            var model = new GameObject("model").AddComponent<CoreData>();
            // Only the first 15 of the 16 numbers are read.
            model.ResultSpin(new GamePlayer { SpinData = new SpinData { SlotsData = "1,2,3,4,5,6,7,8,9,10,11,1,2,3,4,5" } });
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 1, 2, 3, 4 }, model.ListSlot);
            // An empty string leaves an empty list rather than failing.
            model.ResultSpin(new GamePlayer { SpinData = new SpinData { SlotsData = "" } });
            Assert.Empty(model.ListSlot);
        }
    }
}
