/*
 * Drives the Cowboy slot end to end through its UI: each test opens a fresh account, enters a room
 * from the lobby tile, clicks buttons by their scene path and checks both the on-screen text and
 * the server-side account. The server's random source is replaced before each spin with a fixed
 * sequence of draws built from symbol grids. That sequence covers the 15 reel cells row by row,
 * then any extra draws such as an x2 card. Open must run first, Rig or Spin set the draws before a
 * click, and Dispose clears them so that no test inherits another's sequence.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GameServer;
using Host;
using Tortanix.Scripts.Connection;
using Tortanix.Scripts.Enums;
using Tortanix.Scripts.Manager.Games.Cowboy;
using Tortanix.Scripts.Managers.Games.MultiGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Random = System.Random;

namespace Game.Tests
{
    /// <summary>The Cowboy slot from the lobby tile, against the stand-in's CowboyHub, with the reels drawn as each test rigs them.</summary>
    public class CowboyTests : ClientTest
    {
        /// <summary>
        /// Scene paths of the game view, the bottom menu, the popup layer and the header balance,
        /// joined with child names in every lookup below.
        /// </summary>
        private const string Main = "MultiGameManager/MainContainer/CowBoy/CAB_CanvasGame/Main";
        private const string Menu = Main + "/CAB_MenuView";
        private const string Pop = "MultiGameManager/PopupContainer/PopupGameContainer/CwbMultiGameContainer";
        private const string Balance = "MultiGameManager/PopupContainer/PopupGameContainer/Header_BackForward/ObjLogin/TxtBalance";

        /// <summary>The draws that give these symbols, cell by cell, row by row.</summary>
        private static IEnumerable<int> Cells(params int[] symbols)
        {
            // Each symbol s becomes the sum of the first s-1 entries of CowboySlot.Weights, the
            // lowest draw in that symbol's cumulative range. Symbol 1 maps to 0 and symbol 3 to
            // Weights[0] + Weights[1].
            return symbols.Select(s => CowboySlot.Weights.Take(s - 1).Sum());
        }

        /// <summary>
        /// Top and bottom rows are shared by most grids below; Lose sets a middle row of 9, 10, 11,
        /// 4, 5 between them, which pays nothing, as the auto-spin test's exact 10 × 2500 loss
        /// shows.
        /// </summary>
        private static readonly int[] Top = { 4, 5, 6, 7, 8 }, Bottom = { 8, 7, 6, 5, 4 };
        private static readonly int[] Lose = Top.Concat(new[] { 9, 10, 11, 4, 5 }).Concat(Bottom).ToArray();

        /// <summary>Symbol x count times from the left of the middle row (line 1), and no other win.</summary>
        private static int[] Line1(int x, int count, int[] top = null)
        {
            // Repeats x count times, then pads with 4 and 5 and cuts to five cells. Line1(11, 3)
            // gives a middle row of 11, 11, 11, 4, 5, while Line1(1, 5) gives five 1s and drops
            // the padding.
            int[] middle = Enumerable.Repeat(x, count).Concat(new[] { 4, 5 }).Take(5).ToArray();
            // The optional top row lets a caller put a trigger row such as FreeTop above a winning
            // line.
            return (top ?? Top).Concat(middle).Concat(Bottom).ToArray();
        }

        /// <summary>
        /// Top rows with symbol 3 or symbol 2 in columns 1, 3 and 5. Tests swap them in for Lose's
        /// top row to start free spins or the bonus round.
        /// </summary>
        private static readonly int[] FreeTop = { 3, 5, 3, 7, 3 }, BonusTop = { 2, 5, 2, 7, 2 };

        private static CowboyManager Cowboy { get { return CowboyManager.Instance; } }

        private static string Text(string path) { return Get<Text>(path).text; }

        public override void Dispose()
        {
            // Clearing the rigged source keeps any leftover draws from reaching the next test's
            // spins.
            Backend.Server.Cowboy.Random = null;
            // The sign-in's chat connection ends with the test, so that it does not poll on.
            ChatHub chat = GameManager.Instance != null ? GameManager.Instance.GetComponent<ChatHub>() : null;
            // Reset is only reached when a GameManager exists and carries a ChatHub.
            if (chat != null) chat.Reset();
            base.Dispose();
        }

        private static void Rig(params IEnumerable<int>[] values)
        {
            // All sequences are flattened into one Rigged source, so the draws for several spins,
            // or a grid followed by a card draw, are consumed in the order passed.
            Backend.Server.Cowboy.Random = new Rigged(values.SelectMany(v => v));
        }

        /// <summary>A new account opens Cowboy from the lobby tile in the given room button.</summary>
        private Account Open(string room = "BtnRoom1", Action<Account> before = null)
        {
            // Eight hex digits of a new GUID give each test its own account, so balances and
            // history start from an empty state.
            string name = "cb" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Account account = Backend.Server.OpenAccount(name, "123456", false);
            // The hook runs before the lobby starts, so a changed balance or granted tickets are
            // already in place when the game loads them on join.
            before?.Invoke(account);
            StartLobby();
            Login(name);
            Assert.True(Until(() => GameManager.Instance.IsLogin));
            string tile = Lobby + "/ObjLobby/ObjGameList/Cowboy";
            Player.Run("click " + tile);
            // The first click on the tile may only start the game's download, so the test waits
            // for the Downloading marker to hide first.
            Assert.True(Until(() => !Commands.Find(tile + "/Downloading").activeSelf));
            // If the room chooser did not open from the first click, the tile is clicked again.
            if (Commands.Find(Popups + "/PopupChooseRoom") == null || !Commands.Find(Popups + "/PopupChooseRoom").activeSelf) Player.Run("click " + tile);
            Player.Run("click " + Popups + "/PopupChooseRoom/" + room);
            // A trial join is ready once the TrialMode view exists; a room join is ready once the
            // model has a GamePlayer.
            Assert.True(Until(() => Cowboy != null && (room == "BtnTrial" ? Commands.Find(Main + "/CAB_NormalView/TrialMode") != null : Cowboy.Model.GamePlayer != null)));
            // Lets the engine run half a second so the joined view settles before the first
            // assertion.
            Engine.Run(0.5f);
            return account;
        }

        /// <summary>One spin from the spin button, on the rigged cells; waits until the reels have stopped.</summary>
        private void Spin(params IEnumerable<int>[] values)
        {
            Rig(values);
            // The button must be both active and interactable, otherwise the click could land
            // while the previous round still holds the menu.
            Assert.True(Until(() => Get<Button>(Menu + "/BtnSpin").interactable && Get<Button>(Menu + "/BtnSpin").gameObject.activeSelf));
            Player.Run("click " + Menu + "/BtnSpin");
            // The wait is given 20 rather than the default timeout because the reels animate
            // before IsSpinDone turns true.
            Assert.True(Until(() => Cowboy.Controller.IsSpinDone, 20), "reels still turning");
        }

        [Fact]
        public void Join_ShowsSessionBetAndBalance()
        {
            Open();

            // A fresh join shows only the session sign, a total bet of 100 per line × 25 lines =
            // 2.500, and the default room of 100.
            Assert.Equal("#", Text(Menu + "/TxtSession"));
            Assert.Equal("2.500", Text(Menu + "/TxtTotalBet"));
            Assert.Equal("100", Text(Main + "/CAB_HeaderView/TxtRoom"));
            Assert.True(Commands.Find(Menu + "/IconZon").activeSelf);
            Assert.Equal("1.000.000", Text(Balance));
            Assert.Equal(1, Cowboy.Model.RoomId);
            Assert.Same(Cowboy.Controller.NormalController, Cowboy.CurSubGame);
        }

        [Fact]
        public void Spin_StopsOnTheDrawnSymbols_ShowsTheLine_AndPaysIt()
        {
            Account a = Open();
            Spin(Cells(Line1(11, 3)));

            int[] drawn = Line1(11, 3);
            // Cell i sits in column i % 5 + 1 and row i / 5 + 1, so cell 7 is column 3, row 2, and
            // it must show the sprite of the symbol drawn there.
            for (int i = 0; i < 15; i++)
                Assert.Equal("Symbol" + drawn[i], Get<Image>(Main + "/CAB_NormalView/SpinView/ScreenCut/ReelsTable/Column" + (i % 5 + 1) + "/Items/" + (i / 5 + 1)).sprite.name);
            Assert.True(Commands.Find(Main + "/CAB_NormalView/DrawLine/Line1").activeSelf);
            Assert.False(Commands.Find(Main + "/CAB_NormalView/DrawLine/Line2").activeSelf);
            Assert.Equal("2.000", Text(Menu + "/TxtWin"));
            // 1.000.000 - 2.500 stake + 2.000 win = 999.500, which the header must show as well.
            Assert.Equal(1000000 - 2500 + 2000, a.ZonBalance);
            Assert.Equal(2000, a.Winnings);
            Assert.True(Until(() => Text(Balance) == "999.500"));
            Assert.StartsWith("#", Text(Menu + "/TxtSession"));
            Assert.True(Get<Button>(Menu + "/BtnX2").interactable);
        }

        [Fact]
        public void Spin_RefusedForTheBalance_StopsTheReels_AndTheMenuComesBack()
        {
            // Taking 999.000 from the starting balance leaves 1.000, below the 2.500 total bet, so
            // the hub refuses the spin.
            Account a = Open(before: acc => Backend.Server.Bank.Change(acc, x => Backend.Server.Record(x, "test", -999000, 0, 0, 0)));
            Player.Run("click " + Menu + "/BtnSpin");
            Assert.True(Until(() => Commands.Find(Pop + "/CAB_MessageView") != null && Commands.Find(Pop + "/CAB_MessageView").activeSelf));
            Assert.Equal("Số dư không đủ để quay.", Text(Pop + "/CAB_MessageView/TxtContent"));
            // After a refusal the reels must finish and both the bet and spin buttons become
            // usable again.
            Assert.True(Until(() => Cowboy.Controller.IsSpinDone && Get<Button>(Menu + "/BtnChangeBet").interactable && Get<Button>(Menu + "/BtnSpin").interactable));
            // The refused spin charges nothing, so the balance stays at 1.000.
            Assert.Equal(1000, a.ZonBalance);
        }

        [Fact]
        public void BigWin_ShowsFromAHundredLineBets()
        {
            Open();
            Spin(Cells(Line1(10, 4)));
            // Four 10s pay 7.500, 75 line bets of 100, which is below the big-win threshold.
            Assert.Equal(7500, Cowboy.Model.GamePlayer.SpinData.PayLinePrizeValue);
            Assert.False(Cowboy.Controller.IsBigwin);
            Assert.True(Commands.Find(Pop + "/CAB_EffectView") == null || !Commands.Find(Pop + "/CAB_EffectView/EffectRoot").activeSelf);

            Spin(Cells(Line1(9, 4)));
            // Four 9s pay 10.000, exactly 100 line bets, which is the least amount that sets
            // IsBigwin and shows the BigWin effect.
            Assert.Equal(10000, Cowboy.Model.GamePlayer.SpinData.PayLinePrizeValue);
            Assert.True(Cowboy.Controller.IsBigwin);
            Assert.True(Until(() => Commands.Find(Pop + "/CAB_EffectView/EffectRoot/BigWin") != null && Commands.Find(Pop + "/CAB_EffectView/EffectRoot/BigWin").activeInHierarchy));
            // The win total shows only once the effect root has closed.
            Assert.True(Until(() => Text(Menu + "/TxtWin") == "10.000" && !Commands.Find(Pop + "/CAB_EffectView/EffectRoot").activeSelf));
        }

        [Fact]
        public void FreeSpins_CountDown_AndTheirTotalIsPaidAtTheEnd()
        {
            Account a = Open();
            long before = a.ZonBalance;
            int[] win = Line1(11, 3);
            // The first grid is Lose with FreeTop as its top row, which triggers five free spins.
            // Each of the next five grids is a line-1 win of 2.000.
            Spin(Cells(Lose.Take(5).Select((s, i) => FreeTop[i]).Concat(Lose.Skip(5)).ToArray()),
                Cells(win), Cells(win), Cells(win), Cells(win), Cells(win));
            Assert.Equal(5, Cowboy.Model.TotalFreeSpin);
            Assert.Same(Cowboy.Controller.FreeController, Cowboy.CurSubGame);
            Assert.True(Until(() => Commands.Find(Pop + "/CAB_FreeSpinView/TraditionRoot") != null && Commands.Find(Pop + "/CAB_FreeSpinView/TraditionRoot").activeInHierarchy));
            Assert.Equal("5", Text(Pop + "/CAB_FreeSpinView/TraditionRoot/FreeText"));

            // Once the history counter reads 2, only the 2.500 stake has left the balance:
            // free-spin wins are held back.
            Assert.True(Until(() => Text(Pop + "/CAB_FreeSpinView/HistoryRoot/FreeText") == "2", 60));
            Assert.Equal(before - 2500, a.ZonBalance);
            Assert.True(Until(() => Commands.Find(Pop + "/CAB_FreeSpinView/ResultRoot").activeInHierarchy, 60));
            Assert.Equal("+5 spins", Text(Pop + "/CAB_FreeSpinView/ResultRoot/ResultText"));
            Assert.Equal("10.000", Text(Pop + "/CAB_FreeSpinView/ResultRoot/TotalText"));
            // The five wins of 2.000 are paid together at the end, so the header ends at 1.000.000
            // - 2.500 + 10.000 = 1.007.500.
            Assert.Equal(before - 2500 + 5 * 2000, a.ZonBalance);
            Assert.True(Until(() => Cowboy.CurSubGame == Cowboy.Controller.NormalController && Text(Balance) == "1.007.500"));
        }

        [Fact]
        public void FreeSpins_StartedMinimized_ShowTheSpinsLeftOnReturn_AndStartOnce()
        {
            Account a = Open();
            long before = a.ZonBalance;
            int[] win = Line1(11, 3);
            // The draws are rigged without Spin so the game can be minimized before the reels
            // stop.
            Rig(Cells(Lose.Take(5).Select((s, i) => FreeTop[i]).Concat(Lose.Skip(5)).ToArray()),
                Cells(win), Cells(win), Cells(win), Cells(win), Cells(win));
            Assert.True(Until(() => Get<Button>(Menu + "/BtnSpin").interactable));
            Player.Run("click " + Menu + "/BtnSpin");
            // Opening another game minimizes Cowboy while its free spins keep running.
            MultiGameManager.Instance.AddGame(EGame.TaiXiu);
            // The wait ends only once at least two free spins have been used, so the return below
            // comes in the middle of the run.
            Assert.True(Until(() => Cowboy.Controller.FreeController._isFreeSpinMinimize && Cowboy.Model.TotalFreeSpin < 4, 30));

            // Bringing Cowboy back must show the history counter with the spins left rather than
            // the start banner.
            MultiGameManager.Instance.AddGame(EGame.Cowboy);
            string view = Pop + "/CAB_FreeSpinView";
            Assert.False(Commands.Find(view + "/TraditionRoot").activeSelf);
            Assert.True(Commands.Find(view + "/HistoryRoot").activeInHierarchy);
            Assert.Equal(Cowboy.Model.TotalFreeSpin.ToString(), Text(view + "/HistoryRoot/FreeText"));
            Assert.True(Until(() => Cowboy.CurSubGame == Cowboy.Controller.NormalController, 60));
            // The total matches a single run of five wins, so the free spins were not restarted on
            // return.
            Assert.Equal(before - 2500 + 5 * 2000, a.ZonBalance);
        }

        [Fact]
        public void NoX2_WhileFreeSpinsRemain()
        {
            Account a = Open();
            Spin(Cells(Line1(11, 3, FreeTop)));
            Assert.Equal(2000, Cowboy.Model.GamePlayer.SpinData.PayLinePrizeValue);
            Assert.False(Cowboy.Controller.CanPlayX2);
            Assert.False(Get<Button>(Menu + "/BtnX2").interactable);

            long balance = a.ZonBalance;
            // Calls the hub directly, past the disabled button, to check that the server also
            // refuses x2 while free spins remain.
            Cowboy.Hub.PlayX2Game(1);
            Engine.Run(0.5f);
            Assert.True(Until(() => Backend.Server.Cowboy.SeatOf(a).FreeSpins == 5));
            Assert.Equal(balance, a.ZonBalance);
            // The refused call leaves the balance, the five free spins and the x2 step as they
            // were.
            Assert.Equal(0, Backend.Server.Cowboy.SeatOf(a).X2Step);
        }

        [Fact]
        public void Bonus_HatPickThenAutoPick_PaysTheRound()
        {
            Account a = Open();
            // Lose with BonusTop as its top row opens the bonus round and fills its item data.
            Spin(Cells(Lose.Take(5).Select((s, i) => BonusTop[i]).Concat(Lose.Skip(5)).ToArray()));
            Assert.NotNull(Cowboy.Model.BonusData.BonusItemsData);
            string bonus = Pop + "/CAB_BonusView";
            Assert.True(Until(() => Commands.Find(bonus + "/Frame") != null && Commands.Find(bonus + "/Frame").activeInHierarchy));
            long before = a.ZonBalance;

            Player.Run("click " + bonus + "/Frame/BtnStart");
            // After the start button, picking Hat2 plays turn 1, whose prize id falls between 28
            // and 30.
            Player.Run("click " + bonus + "/Hats/Hat2");
            Assert.True(Until(() => Cowboy.Model.BonusData.CurrentTurn == 1));
            Assert.Contains(Cowboy.Model.BonusData.BonusPrizeID, new[] { 28, 29, 30 });
            Assert.True(Until(() => Commands.Find(bonus + "/Totals").activeSelf));

            // The auto button picks the remaining items, and the round pays the sum of every
            // item's PrizeValue.
            Player.Run("click " + bonus + "/BtnAuto");
            long total = Cowboy.Model.BonusData.BonusItemsData.Sum(i => i.PrizeValue);
            Assert.True(Until(() => Commands.Find(bonus + "/ResultTotal").activeSelf));
            Assert.Equal(Utils.NumberGroup(total), Text(bonus + "/ResultTotal/TxtResultAll"));
            // The bonus total is added on top of the balance read once the bonus frame was
            // showing.
            Assert.Equal(before + total, a.ZonBalance);
            Assert.True(Until(() => !Commands.Find(bonus).activeSelf && Cowboy.CurSubGame == Cowboy.Controller.NormalController));
            Assert.Equal(Utils.NumberGroup(total), Text(Menu + "/TxtWin"));
        }

        [Fact]
        public void X2_WinThenStopPaysDouble_AndALoseTakesTheStake()
        {
            Account a = Open();
            string x2 = Pop + "/CAB_X2View";
            // The drawn cards are card 2, then card 1; the player picks card 2 both times.
            Spin(Cells(Line1(11, 3)), new[] { 1 });
            long start = a.ZonBalance;
            Player.Run("click " + Menu + "/BtnX2");
            // The x2 stake is the 2.000 just won.
            Assert.Equal("2.000", Text(x2 + "/TxtStake"));
            Player.Run("click " + x2 + "/BtnChoose2");
            Assert.True(Until(() => Text(x2 + "/TxtResult") == "WIN"));
            Assert.Equal("4.000", Text(x2 + "/TxtStake"));
            // Starting x2 takes the 2.000 stake from the balance, and a win doubles the stake to
            // 4.000 without paying it yet.
            Assert.Equal(start - 2000, a.ZonBalance);
            Player.Run("click " + x2 + "/BtnStop");
            // Stopping pays the 4.000 stake, ending at start + 2.000.
            Assert.True(Until(() => a.ZonBalance == start + 2000 && Text(Balance) == Utils.NumberGroup(start + 2000)));
            // After stopping, x2 stays closed for the spin just played.
            Assert.False(Get<Button>(Menu + "/BtnX2").interactable);

            Spin(Cells(Line1(11, 3)), new[] { 0 });
            Player.Run("click " + Menu + "/BtnX2");
            Player.Run("click " + x2 + "/BtnChoose2");
            Assert.True(Until(() => Text(x2 + "/TxtResult") == "LOSE"));
            Assert.True(Until(() => !Commands.Find(x2).activeSelf));
            // The second spin costs 2.500 and wins 2.000, and losing x2 takes that 2.000 stake,
            // leaving start + 2.000 - 2.500.
            Assert.Equal(start + 2000 - 2500, a.ZonBalance);
            Assert.Same(Cowboy.Controller.NormalController, Cowboy.CurSubGame);
        }

        [Fact]
        public void Back_WithAnX2Won_TheLobbyShowsWhatTheHubPaidAsItLeft()
        {
            Account a = Open();
            Spin(Cells(Line1(11, 3)), new[] { 1 });
            Player.Run("click " + Menu + "/BtnX2");
            Player.Run("click " + Pop + "/CAB_X2View/BtnChoose2");
            Assert.True(Until(() => Text(Pop + "/CAB_X2View/TxtResult") == "WIN"));
            // Leaving through the back button in the middle of an x2 win makes the hub pay the
            // held stake as it leaves.
            Player.Run("click MultiGameManager/PopupContainer/PopupGameContainer/Header_BackForward/BtnBack");
            // 1.000.000 - 2.500 + 2.000, the 2.000 staked in x2, and its 4.000 paid when the hub left.
            Assert.True(Until(() => Get<Text>("LobbyManager/UIContainer/HeaderController/ObjLogin/TxtBalance")?.text == "1.001.500", 15));
            // The lobby header and the account agree: 999.500 after the spin, 997.500 after the x2
            // stake, 1.001.500 after the 4.000 payout.
            Assert.Equal(1001500, a.ZonBalance);
        }

        [Fact]
        public void AutoSpin_ClientRunsItsCount_AndTheHistoryShowsAPageOfTen()
        {
            Account a = Open();
            // Ten losing grids back the ten spins that Btn1 starts on the client.
            Rig(Enumerable.Repeat(Lose, 10).Select(c => Cells(c)).ToArray());
            Player.Run("click " + Menu + "/BtnAuto");
            Player.Run("click " + Pop + "/CAB_AutoSpinView/Auto Spin/Btn1");
            Assert.True(Cowboy.Controller.IsAutoSpin);
            Assert.True(Until(() => !Cowboy.Controller.IsAutoSpin, 120));
            // Ten losses of 2.500 each leave exactly 975.000.
            Assert.Equal(1000000 - 10 * 2500, a.ZonBalance);
            // An eleventh spin wins 10.000, so the newest history row has a known amount.
            Spin(Cells(Line1(9, 4)));

            Player.Run("click " + Menu + "/BtnHistory");
            string table = Pop + "/popup_statistics/P_History/NoHistoryPage/Table";
            Assert.True(Until(() => Text(table + "/ContentValueID").Length > 0));
            // With eleven spins recorded, the first history page holds ten rows, and the top row
            // is the newest, the 10.000 win.
            Assert.Equal(10, Text(table + "/ContentValueID").Split('\n', StringSplitOptions.RemoveEmptyEntries).Length);
            Assert.Equal("10.000", Text(table + "/ContentMoney").Split('\n')[0]);

            Player.Run("click " + Menu + "/BtnStatistic");
            Player.Run("click " + Pop + "/popup_statistics/P_Jackpot/Dropdown/Prize");
            string stats = Pop + "/popup_statistics/P_Jackpot/HistoryPage/Table";
            Assert.True(Until(() => Text(stats + "/ContentNickName").Length > 0));
            // Choosing the Prize list shows the 10.000 win's owner first, labels the page X500 and
            // disables the chosen entry.
            Assert.Equal(a.Username, Text(stats + "/ContentNickName").Split('\n')[0]);
            Assert.Equal("X500", Text(Pop + "/popup_statistics/P_Jackpot/F_PageTop/Dropdown/Text"));
            Assert.False(Get<Button>(Pop + "/popup_statistics/P_Jackpot/Dropdown/Prize").interactable);
        }

        [Fact]
        public void AutoSpin_OnTheServer_StopsWhenTheBalanceIsDownToTheLimit()
        {
            Account a = Open();
            // A short server interval keeps the run quick; the finally block puts back 4 seconds
            // so later tests keep the usual pace.
            Backend.Server.Cowboy.AutoInterval = TimeSpan.FromSeconds(0.5);
            try
            {
                // Three losing grids are rigged, but the balance limit should stop the run after
                // one spin.
                Rig(Cells(Lose), Cells(Lose), Cells(Lose));
                string auto = Pop + "/CAB_AutoSpinView";
                Player.Run("click " + Menu + "/BtnAuto");
                Player.Run("click " + auto + "/Auto Spin/Btn6");
                // The limit 997.500 is the starting balance minus one 2.500 stake, so the server
                // ends the run right after its first spin.
                Player.Run("type " + auto + "/Auto Setting/inputBalanceDownTo 997.500");
                Player.Run("click " + auto + "/Auto Setting/autoSpinButton");
                Assert.True(Cowboy.Controller.IsAutoServer);
                // The server clears the seat's Auto state and the client leaves server-auto mode.
                Assert.True(Until(() => Backend.Server.Cowboy.SeatOf(a).Auto == null && !Cowboy.Controller.IsAutoServer, 30));
                // Only one stake was taken.
                Assert.Equal(1000000 - 2500, a.ZonBalance);
                Assert.False(Cowboy.Controller.IsAutoSpin);
                Assert.Same(Cowboy.Controller.NormalController, Cowboy.CurSubGame);
            }
            finally
            {
                Backend.Server.Cowboy.AutoInterval = TimeSpan.FromSeconds(4);
            }
        }

        [Fact]
        public void AutoSpin_ARefusedLimitStartsNoRun_SoTheNextSpinGivesTheMenuBack()
        {
            Open();
            string auto = Pop + "/CAB_AutoSpinView";
            Player.Run("click " + Menu + "/BtnAuto");
            Player.Run("click " + auto + "/Auto Spin/Btn6");
            // An up-to limit of 1.000 is below the balance and is refused with a message, so no
            // auto run starts.
            Player.Run("type " + auto + "/Auto Setting/inputBalanceUpTo 1.000");
            Player.Run("click " + auto + "/Auto Setting/autoSpinButton");
            Assert.Equal("Balance up to is incorrect.", Text(Pop + "/CAB_MessageView/TxtContent"));
            Player.Run("click " + auto + "/Close/close");
            Spin(Cells(Lose));
            // A normal spin after the refusal must give back the spin and bet buttons, so no
            // half-started auto run is holding the menu.
            Assert.True(Until(() => Get<Button>(Menu + "/BtnSpin").interactable && Get<Button>(Menu + "/BtnChangeBet").interactable));
        }

        [Fact]
        public void AutoSpin_SettingsShowTheCountTheyResetTo_AndAFixedLimitSendsEachConditionOnce()
        {
            Account a = Open();
            string auto = Pop + "/CAB_AutoSpinView", setting = auto + "/Auto Setting";
            Player.Run("click " + Menu + "/BtnAuto");
            Player.Run("click " + auto + "/Auto Spin/Btn6");
            Player.Run("click " + setting + "/dropdown");
            // Picking 50 from the dropdown shows 50 until the view is closed.
            Player.Run("click " + setting + "/dropdownList/itemSpin50");
            Assert.Equal("50", Text(setting + "/dropdown/Text"));
            Player.Run("click " + auto + "/Close/close");
            Player.Run("click " + Menu + "/BtnAuto");
            Player.Run("click " + auto + "/Auto Spin/Btn6");
            // Reopening the settings resets the count to 5.000.
            Assert.Equal("5.000", Text(setting + "/dropdown/Text"));
            Player.Run("type " + setting + "/inputBalanceUpTo 1.000");
            // The refused first attempt is dismissed with OK before a valid limit is sent.
            Player.Run("click " + setting + "/autoSpinButton");
            Player.Run("click " + Pop + "/CAB_MessageView/BtnOk");
            Player.Run("type " + setting + "/inputBalanceUpTo 2.000.000");
            Player.Run("click " + setting + "/autoSpinButton");
            Assert.True(Until(() => Backend.Server.Cowboy.SeatOf(a).Auto != null));
            // The server holds exactly two conditions, the 5.000 spin count and the 2.000.000
            // up-to limit, so the refused attempt added no extra entries.
            Assert.Equal(new[] { ((int)CowboyServerHub.Condition.SpinCount, 5000L), ((int)CowboyServerHub.Condition.BalanceUpTo, 2000000L) },
                Backend.Server.Cowboy.SeatOf(a).Auto.Conditions);
            Assert.True(Until(() => Get<Button>(Menu + "/BtnStopAuto").gameObject.activeSelf));
            // The stop button clears the seat's Auto state on the server.
            Player.Run("click " + Menu + "/BtnStopAuto");
            Assert.True(Until(() => Backend.Server.Cowboy.SeatOf(a).Auto == null));
        }

        [Fact]
        public void History_NextStepsFromPage1ThroughTheLastPartialPage()
        {
            Account a = Open();
            Backend.Server.Cowboy.AutoInterval = TimeSpan.FromSeconds(0.1);
            try
            {
                // 27 losing spins of the server's auto spin, stopped by the balance limit.
                Rig(Enumerable.Repeat(Lose, 27).Select(c => Cells(c)).ToArray());
                string auto = Pop + "/CAB_AutoSpinView";
                Player.Run("click " + Menu + "/BtnAuto");
                Player.Run("click " + auto + "/Auto Spin/Btn6");
                Player.Run("type " + auto + "/Auto Setting/inputBalanceDownTo 932.500");
                Player.Run("click " + auto + "/Auto Setting/autoSpinButton");
                // 27 spins × 2.500 = 67.500, so the down-to limit of 932.500 stops the run after
                // the 27th spin.
                Assert.True(Until(() => a.ZonBalance == 932500 && Backend.Server.Cowboy.SeatOf(a).Auto == null, 60));
            }
            finally
            {
                Backend.Server.Cowboy.AutoInterval = TimeSpan.FromSeconds(4);
            }
            string ids = Pop + "/popup_statistics/P_History/NoHistoryPage/Table/ContentValueID";
            Player.Run("click " + Menu + "/BtnHistory");
            Assert.True(Until(() => Text(ids).Length > 0));
            string page1 = Text(ids);
            Player.Run("click " + Pop + "/popup_statistics/B_Right");
            // Page 2 must differ from page 1 before the next step is taken.
            Assert.True(Until(() => Text(ids).Length > 0 && Text(ids) != page1), "page 2 not shown");
            Player.Run("click " + Pop + "/popup_statistics/B_Right");
            // The third and last page holds 27 - 2 × 10 = 7 rows.
            Assert.True(Until(() => Text(ids).Split('\n', StringSplitOptions.RemoveEmptyEntries).Length == 7), "page 3 not shown");
        }

        [Fact]
        public void Accumulate_FillsByNinths_AndTheNinthItemPaysTheTotal()
        {
            Account a = Open();
            // The top row puts symbol 1 in the middle column above Lose's lower rows, which counts
            // one item on the meter.
            int[] item = new[] { 4, 5, 1, 7, 8 }.Concat(Lose.Skip(5)).ToArray();
            string meter = Main + "/CAB_AccumulateView";
            // The extra draw 2 follows the first grid in the rigged sequence.
            Spin(Cells(item), new[] { 2 });
            Assert.Equal("1/9", Text(meter + "/InfoBtn/InfoPanel/number-text"));
            // The meter shows one of nine and a prize of 2.500 × 5, and the wheel fills to 1/9
            // within 0.001.
            Assert.Equal("2.500 x 5", Text(meter + "/InfoBtn/InfoPanel/prize-value-text"));
            Assert.True(Until(() => Math.Abs(Get<Image>(meter + "/Wheel").fillAmount - 1f / 9) < 0.001f));

            // Spins 2 through 8 each add an item, leaving the meter one short.
            for (int i = 2; i <= 8; i++) Spin(Cells(item));
            // The ninth item shows the result while the reels still turn.
            Rig(Cells(item));
            Player.Run("click " + Menu + "/BtnSpin");
            string result = Pop + "/CAB_AccumulateResult/ResultAfterSpin";
            Assert.True(Until(() => Commands.Find(result) != null && Commands.Find(result).activeInHierarchy));
            // The ninth item pays 2.500 × 5 = 12.500.
            Assert.Equal("12.500", Text(result + "/Content/prize-value-text"));
            Assert.Equal("2.500 x 5", Text(result + "/Content/value-text"));
            // Nine stakes of 2.500 are taken and 12.500 is paid, leaving 990.000.
            Assert.Equal(1000000 - 9 * 2500 + 12500, a.ZonBalance);
        }

        [Fact]
        public void Jackpot_PushReachesTheHeader_AndAWinPaysIt()
        {
            Account a = Open();
            // Pool 203, 1 is the one this room's header shows, in the grouped number format.
            Assert.True(Until(() => Text(Main + "/CAB_HeaderView/TxtJackpot") == Utils.NumberGroup(Backend.Server.JackpotOf(203, 1))));

            // The expected payout is the pool read before the spin plus 25, which the spin adds to
            // the pool before it is won.
            long jackpot = Backend.Server.JackpotOf(203, 1) + 25;
            // Five 1s across the middle row win the jackpot.
            Spin(Cells(Line1(1, 5)));
            Assert.True(Cowboy.Controller.IsJackpot);
            Assert.Equal(1000000 - 2500 + jackpot, a.ZonBalance);
            // After the win the pool restarts at 500.000, and the header follows.
            Assert.Equal(500000, Backend.Server.JackpotOf(203, 1));
            Assert.True(Until(() => Text(Main + "/CAB_HeaderView/TxtJackpot") == "500.000"));
            Assert.True(Until(() => Commands.Find(Pop + "/CAB_EffectView/Jackpot") != null && Commands.Find(Pop + "/CAB_EffectView/Jackpot").activeInHierarchy));
            // The win is told to every player as a message that hides by itself.
            Assert.Equal(a.Username + " nổ hũ " + Utils.NumberGroup(jackpot), Text(Pop + "/CAB_MessageView/TxtContent"));
            // The announcement message has no OK button.
            Assert.False(Commands.Find(Pop + "/CAB_MessageView/BtnOk").activeSelf);
        }

        [Fact]
        public void Trial_SpinsALineOfTheDataFile_ThenPlayRealJoinsARoom()
        {
            Open("BtnTrial");
            Assert.Equal("50.000.000", Text(Main + "/CAB_NormalView/TrialMode/Balance"));
            Assert.Equal("500.000", Text(Menu + "/TxtTotalBet"));
            // No draws are rigged: the trial spin takes its result from the trial config file.
            Spin();

            var spin = Cowboy.Model.GamePlayer.SpinData;
            string file = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "../../../../../src/Resources/Configs/Cowboy/CowboyTrialConfig.txt"));
            // The drawn slots must appear as a Slots array in the config file that the test reads
            // from the source tree.
            Assert.Contains("\"Slots\":[" + string.Join(",", spin.Slots) + "]", file);
            // Trial balance 50.000.000 - 500.000 bet + the line's payout.
            Assert.Equal(Utils.NumberGroup(50000000 - 500000 + spin.PayLinePrizeValue), Text(Main + "/CAB_NormalView/TrialMode/Balance"));

            Player.Run("click " + Menu + "/BtnChangeBet");
            Player.Run("click " + Pop + "/CAB_ChangeBetView/BtnZon");
            // BtnZon switches to real play and hides the trial view.
            Assert.True(Until(() => Cowboy.Controller.IsPlayReal && !Commands.Find(Main + "/CAB_NormalView/TrialMode").activeSelf));
            // The trial spin's data is dropped and the session text goes back to its empty form.
            Assert.True(Until(() => Cowboy.Model.GamePlayer.SpinData == null && Text(Menu + "/TxtSession") == "#"));
            // Real play goes back to the room joined before, not to the trial line's room 5.
            Assert.Equal(1, Cowboy.Model.RoomId);
            Assert.Equal("100", Text(Main + "/CAB_HeaderView/TxtRoom"));
        }

        [Fact]
        public void ChangeBet_KeepsTheChosenLines()
        {
            Open();
            Player.Run("click " + Menu + "/BtnChangeBet");
            // One line down takes 25 lines to 24 and one bet step up takes 100 to 1.000.
            Player.Run("click " + Pop + "/CAB_ChangeBetView/BtnLineDown");
            Player.Run("click " + Pop + "/CAB_ChangeBetView/BtnBetUp");
            Assert.True(Until(() => Text(Main + "/CAB_HeaderView/TxtRoom") == "1.000"));
            Assert.Equal("24", Text(Pop + "/CAB_ChangeBetView/TxtLine"));
            Player.Run("click " + Pop + "/CAB_ChangeBetView/BtnClose");
            // 24 lines × 1.000 = 24.000 total bet.
            Assert.Equal("24.000", Text(Menu + "/TxtTotalBet"));
        }

        [Fact]
        public void TicketSpins_ComeBeforePaidSpins()
        {
            // Two tickets are granted for pool 203, 1 before the lobby starts.
            Account a = Open(before: x => Backend.Server.GiveFreeTickets(x, 203, 1, 2));
            Assert.Equal(0, Cowboy.Model.MoneyType);
            // The join selects money type 0 and shows the ticket count 2.
            Assert.Equal("2", Text(Main + "/CAB_NormalView/FreeTicket/Text"));

            Spin(Cells(Lose));
            Spin(Cells(Lose));
            // Both ticket spins leave the Zeni balance at 50.000, and the tickets and their badge
            // are gone.
            Assert.Equal(50000, a.ZeniBalance);
            Assert.Equal(0, Backend.Server.FreeTickets(a, 203, 1));
            Assert.False(Commands.Find(Main + "/CAB_NormalView/FreeTicket").activeSelf);

            Spin(Cells(Lose));
            // The third spin, with no tickets left, takes its 2.500 stake from Zeni.
            Assert.True(Until(() => a.ZeniBalance == 50000 - 2500));
            // The Zon balance is never touched.
            Assert.Equal(1000000, a.ZonBalance);
        }
    }
}
