/*
 * Plays the mini-games through the client UI against tables held by Backend.Server.MiniGames. Each
 * test first sets the table's phase lengths with SetTimes and enters the game, signing in, setting
 * CurGame and the InGame state, and showing the game scene. It then waits on the table's session
 * snapshot for the right phase before clicking. The checks cover texts, client balances and server
 * account balances. Extra accounts opened on the server bet or sit on a table directly, so the
 * client can be seen reacting to other players. Dispose resets the MinigameHub component so that a
 * connection from one test does not carry into the next.
 */
using System;
using System.Linq;
using GameServer;
using Host;
using Newtonsoft.Json.Linq;
using Tortanix.Scripts.Connection;
using Tortanix.Scripts.Enums;
using Tortanix.Scripts.Managers.Games.MultiGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>Tai Xiu, Three Card and the multi-game window, through MinigameHub against the stand-in's tables.</summary>
    public class MiniGameTests : ClientTest
    {
        private const string Game = "MultiGameManager";
        /// <summary>
        /// Tx and Tc are the containers of the Tai Xiu and Three Card panels in the main area.
        /// GamePopups holds the game scene's own popups, apart from the lobby's Popups.
        /// </summary>
        private const string Tx = Game + "/MainContainer/Taixiu/TaiXiu_Panel/Container";
        private const string Tc = Game + "/MainContainer/3Cay/3 Cay_Panel/Container";
        private const string GamePopups = Game + "/PopupContainer/PopupGameContainer";
        private const string GameMessage = GamePopups + "/PopupMessage//*611270419*/";

        /// <summary>
        /// The tables are read from Backend.Server rather than made per test, so each test sets the
        /// phase times it needs before using one.
        /// </summary>
        private static MinigameServerHub Tables { get { return Backend.Server.MiniGames; } }

        public override void Dispose()
        {
            // GameManager.Instance may be null when a test ends before it exists, so the hub is
            // looked up only if it is there.
            MinigameHub hub = GameManager.Instance == null ? null : GameManager.Instance.GetComponent<MinigameHub>();
            if (hub != null) hub.Reset();
            base.Dispose();
        }

        /// <summary>An account (made if new) signs in, and its game scene starts loading with the game.</summary>
        private Account Open(EGame game, string user)
        {
            // Looks the user up first, so existing users such as "demo", or one left by an earlier
            // test, are reused rather than opened again.
            Account account = Backend.Server.Bank.Find(user) ?? Backend.Server.OpenAccount(user, "123456", false);
            StartLobby();
            Login(user);
            Assert.True(Until(() => GameManager.Instance.IsLogin), "not signed in");
            // The game is chosen by setting CurGame and UserState directly instead of clicking a
            // lobby tile. ShowLoadingScene then loads the game scene. Callers must still wait for
            // the panel and the hub.
            GameManager.Instance.CurGame = game;
            GameManager.Instance.UserState = EUserState.InGame;
            PopupManager.Instance.ShowLoadingScene(Scenes.Game);
            return account;
        }

        /// <summary>Opens the game and waits until the hub is connected.</summary>
        private Account Enter(EGame game, string user)
        {
            Account account = Open(game, user);
            // The panel must exist and the hub must report IsInit before a test clicks anything in
            // the game.
            Assert.True(Until(() => Commands.Find(game == EGame.TaiXiu ? Tx : Tc) != null && Hub != null && Hub.IsInit), "game not open");
            return account;
        }

        /// <summary>The seconds left of the table's phase.</summary>
        private static int Remain(object session)
        {
            // The table's snapshot is serialized and read by field name, so the helper works for
            // any table's session object. It adds the b and w fields.
            JToken s = JToken.FromObject(session);
            return (int)s["b"] + (int)s["w"];
        }

        private static MinigameHub Hub { get { return GameManager.Instance.GetComponent<MinigameHub>(); } }

        private static string TextOf(string path)
        {
            GameObject g = Commands.Find(path);
            // Returns null for a path not yet built, so Until conditions can poll it safely.
            return g == null ? null : g.GetComponent<Text>().text;
        }

        private static bool Shown(string path)
        {
            GameObject g = Commands.Find(path);
            // activeInHierarchy makes an object under an inactive parent count as hidden.
            return g != null && g.activeInHierarchy;
        }

        /// <summary>Waits until the table takes bets for at least the given seconds more.</summary>
        private static void Betting(Func<object> session, int seconds)
        {
            Assert.True(Until(() =>
            {
                JToken s = JToken.FromObject(session());
                // Requires the Betting status and at least the given seconds left in b, so the
                // clicks that follow land before betting closes. The wait is limited to 30.
                return (int)s["s"] == TaiXiuTable.Betting && (int)s["b"] >= seconds;
            }, 30), "no betting time");
        }

        /// <summary>Waits for the betting of a session that starts from now.</summary>
        private static void NextBetting(Func<long> session, Func<int> status)
        {
            // Captures the current session id and waits for a larger id in Betting. For example,
            // if now is 41, it waits for session 42 to open, so a bet lands at the start of a
            // fresh session.
            long now = session();
            Assert.True(Until(() => session() > now && status() == TaiXiuTable.Betting, 30), "no new session");
        }

        private void BetTaiXiu(string side, long amount)
        {
            // A bet is the side's bet button, then the amount typed into the shared bet panel,
            // then confirm.
            Player.Run("click " + Tx + "/" + side + "/BtnBet");
            Player.Run("type " + Tx + "/BetPanel/InputBet " + amount);
            Player.Run("click " + Tx + "/BetPanel/BtnConfirm");
        }

        [Fact]
        public void TaiXiu_ABetIsPaidOrLostByTheDice()
        {
            TaiXiuTable table = Tables.TaiXiu;
            // Short phases let a whole session, betting and result, finish within the waits below.
            table.SetTimes(TimeSpan.FromSeconds(5), TimeSpan.FromSeconds(2));
            Enter(EGame.TaiXiu, "txplayer");
            Account other = Backend.Server.OpenAccount("txother", "123456", false);
            // Four seconds of betting leaves room for the three clicks of BetTaiXiu.
            Betting(table.Session, 4);

            BetTaiXiu("Tai", 10000);
            Assert.True(Until(() => TextOf(Tx + "/Tai/TxtMyBet") == "10.000"));
            Assert.Equal("Đặt cược thành công", TextOf(Tx + "/TxtMessage"));
            // The stake is taken at once: 1000000 - 10000 = 990000.
            Assert.Equal(990000, GameManager.Instance.AccountInfo.ZonBalance);
            // The second account bets directly on the table. Its 10000 on Xiu must reach the
            // client as Xiu's total.
            Assert.Equal(StandInServer.Ok, table.Bet(other, 1, TaiXiuTable.Xiu, 10000));
            Assert.True(Until(() => TextOf(Tx + "/Xiu/TxtTotal") == "10.000"));

            Assert.True(Until(() => Shown(Tx + "/Dices"), 10), "no dice");
            // The sum on the dice decides the winner as the test reads it: a sum over 10 counts as
            // a Tai win. A win shows "Thắng 20.000" and brings the balance to 990000 + 20000 =
            // 1010000. A loss leaves 990000, and the other account's balance moves the opposite
            // way.
            bool taiWins = int.Parse(TextOf(Tx + "/Dices/TxtSum")) > 10;
            Assert.Equal(taiWins, Shown(Tx + "/Tai/ObjWin"));
            Assert.True(Until(() => TextOf(Tx + "/TxtMessage") == (taiWins ? "Thắng 20.000" : "Thua 10.000")));
            Assert.True(Until(() => GameManager.Instance.AccountInfo.ZonBalance == (taiWins ? 1010000 : 990000)));
            Assert.Equal(taiWins ? 990000 : 1010000, other.ZonBalance);
        }

        [Fact]
        public void TaiXiu_StatisticsShowTheLastSessions()
        {
            TaiXiuTable table = Tables.TaiXiu;
            // Fast phases first produce at least one finished session in History. Long phases then
            // keep the next session from ending during the checks, with over 20 seconds left.
            table.SetTimes(TimeSpan.FromSeconds(2), TimeSpan.FromSeconds(1));
            Assert.True(Until(() => table.History(1).Count > 0, 15));
            table.SetTimes(TimeSpan.FromSeconds(30), TimeSpan.FromSeconds(30));
            Assert.True(Until(() => Remain(table.Session()) > 20, 5));
            Enter(EGame.TaiXiu, "demo");
            Assert.True(Until(() => Shown(Tx + "/History/Item0")));

            Player.Run("click " + Tx + "/BtnStatistical");
            JToken last = JToken.FromObject(table.History(1)[0]);
            // The statistics panel shows the id ("i") of the latest finished session.
            Assert.True(Until(() => TextOf(Tx + "/Statistical/PanelPointRotate/PanelPointRotate/PointBg4/Title/TxtCurSession") == (string)last["i"]));

            Player.Run("click " + Tx + "/Statistical/BtnResult");
            // The server statistics are asked for over the range 0..long.MaxValue, and two of
            // their fields are compared with two texts of the result panel.
            JToken stats = JToken.FromObject(table.Statistics(StandInServer.StatisticsWindow1, StandInServer.StatisticsWindow2, 0, long.MaxValue));
            Assert.True(Until(() => TextOf(Tx + "/Statistical/PanelPointStatistics/PanelInfo/TxtToggle10Info1") == (string)stats["Type1Location1"]));
            Assert.Equal((string)stats["Type2Location2"], TextOf(Tx + "/Statistical/PanelPointStatistics/PanelInfo/TxtToggle8Info2"));
        }

        [Fact]
        public void TaiXiu_BetDetailsGoFromSessionToSession()
        {
            TaiXiuTable table = Tables.TaiXiu;
            table.SetTimes(TimeSpan.FromSeconds(4), TimeSpan.FromSeconds(1));
            Enter(EGame.TaiXiu, "txdetail");
            // Starting in a fresh session ensures the bet below belongs to the session captured
            // next.
            NextBetting(() => table.SessionId, () => table.Status);
            long session = table.SessionId;
            BetTaiXiu("Xiu", 5000);
            Assert.True(Until(() => TextOf(Tx + "/Xiu/TxtMyBet") == "5.000"));
            // Waits until the session with the bet is the latest entry in History, meaning it has
            // finished.
            Assert.True(Until(() => table.History(1).Count > 0 && (long)JToken.FromObject(table.History(1)[0])["i"] == session, 10));
            // Long phases keep the following session in Betting while the detail view is read, and
            // that session must be session + 1.
            table.SetTimes(TimeSpan.FromSeconds(30), TimeSpan.FromSeconds(30));
            Assert.True(Until(() => table.Status == TaiXiuTable.Betting && table.SessionId == session + 1, 5));

            const string Detail = Tx + "/BetDetail";
            Player.Run("click " + Tx + "/History/Item0");
            Assert.True(Until(() => TextOf(Detail + "/Betting_Location_1/ScrollRect/Viewport/Content/BetDetailRow/TxtName") == "txdetail"));
            // The detail view shows the session id with a leading "#", and the row shows the 5.000
            // bet in the total and refund columns.
            Assert.Equal("#" + session, TextOf(Detail + "/Text_MaPhien"));
            Assert.Equal("5.000", TextOf(Detail + "/Betting_Location_1/Total_0"));
            Assert.Equal("5.000", TextOf(Detail + "/Betting_Location_1/ScrollRect/Viewport/Content/BetDetailRow/TxtRefund"));

            // Button_Pre moves to the previous id and Button_Next back, one session per click.
            Player.Run("click " + Detail + "/Button_Pre");
            Assert.True(Until(() => TextOf(Detail + "/Text_MaPhien") == "#" + (session - 1)));
            Player.Run("click " + Detail + "/Button_Next");
            Assert.True(Until(() => TextOf(Detail + "/Text_MaPhien") == "#" + session));
        }

        [Fact]
        public void TaiXiu_ABetOutsideTheBettingTimeIsRefused()
        {
            TaiXiuTable table = Tables.TaiXiu;
            // A short betting phase and a long waiting phase leave about 20 seconds in which a bet
            // is too late. The wait for the Waiting status and the dice is allowed 40.
            table.SetTimes(TimeSpan.FromSeconds(2), TimeSpan.FromSeconds(20));
            Enter(EGame.TaiXiu, "txlate");
            Assert.True(Until(() => table.Status == TaiXiuTable.Waiting && Shown(Tx + "/Dices"), 40));

            BetTaiXiu("Tai", 10000);
            Assert.True(Until(() => TextOf(Tx + "/TxtMessage") == "Hết thời gian đặt cược"));
            // The refused bet leaves the server balance at the full 1000000.
            Assert.Equal(1000000, Backend.Server.Bank.Find("txlate").ZonBalance);
        }

        [Fact]
        public void ThreeCard_ABetIsPaidByTheCards_FromAVipSeat()
        {
            ThreeCardTable table = Tables.ThreeCard;
            table.SetTimes(TimeSpan.FromSeconds(6), TimeSpan.FromSeconds(1));
            Enter(EGame.ThreeCard, "tcplayer");
            Account other = Backend.Server.OpenAccount("tcother", "123456", false);
            Betting(table.Session, 5);

            // The second account takes seat 1, so the player's click on that seat is refused and
            // seat 2 is taken instead.
            Assert.Equal(1, table.Sit(other, 1));
            Player.Run("click " + Tc + "/Vip/Seat1");
            Assert.True(Until(() => TextOf(Tc + "/TxtMessage") == "Vị trí đã có người ngồi"));
            Player.Run("click " + Tc + "/Vip/Seat2");
            Assert.True(Until(() => TextOf(Tc + "/Vip/Seat2/TxtName") == "tcplayer" && Shown(Tc + "/BtnStandUp")));

            Player.Run("click " + Tc + "/Chips/Chip1");
            Player.Run("click " + Tc + "/Zone1/BtnBet");
            // A chip placed on a zone is only pending, shown as "0 (+10.000)": nothing is
            // confirmed yet, plus 10000 waiting.
            Assert.True(Until(() => TextOf(Tc + "/Zone1/TxtMyBet") == "0 (+10.000)"));
            // BtnFinish sends the pending bet. The zone then shows 10.000 as the player's own bet
            // and as the table total.
            Player.Run("click " + Tc + "/BtnFinish");
            Assert.True(Until(() => TextOf(Tc + "/Zone1/TxtMyBet") == "10.000" && TextOf(Tc + "/Zone1/TxtTotal") == "10.000"));

            Assert.True(Until(() => TextOf(Tc + "/Zone1/TxtCards") != "" && TextOf(Tc + "/Vip/Seat2/TxtPrize") != "", 10), "no result");
            // The seat's prize text is turned into a number: for example, "+12.000" becomes
            // "12.000" after Trim, then 12000 after the dots are removed. The balance must reach
            // 990000 plus that prize.
            long prize = long.Parse(TextOf(Tc + "/Vip/Seat2/TxtPrize").Trim('+').Replace(".", ""));
            Assert.True(Until(() => GameManager.Instance.AccountInfo.ZonBalance == 990000 + prize));

            Betting(table.Session, 2);
            // BtnReBet places the previous round's 10000 as pending again. After Finish the VIP
            // seat's bet text also shows it.
            Player.Run("click " + Tc + "/BtnReBet");
            Assert.True(Until(() => TextOf(Tc + "/Zone1/TxtMyBet") == "0 (+10.000)"));
            Player.Run("click " + Tc + "/BtnFinish");
            Assert.True(Until(() => TextOf(Tc + "/Zone1/TxtMyBet") == "10.000" && TextOf(Tc + "/Vip/Seat2/TxtBet") == "10.000"));

            Player.Run("click " + Tc + "/BtnStandUp");
            Assert.True(Until(() => TextOf(Tc + "/TxtMessage") == "Hủy đăng kí thành công"));
            Assert.Equal("", TextOf(Tc + "/Vip/Seat2/TxtName"));
            // The second account leaves seat 1 so the seat is free for later tests.
            table.StandUp(other);
        }

        [Fact]
        public void ThreeCard_ABetWithNoBalanceIsRefused()
        {
            ThreeCardTable table = Tables.ThreeCard;
            table.SetTimes(TimeSpan.FromSeconds(5), TimeSpan.FromSeconds(1));
            Account poor = Backend.Server.OpenAccount("tcpoor", "123456", false);
            // The balance is cut to 500, below the stake the zone button places.
            Backend.Server.Bank.Change(poor, a => a.ZonBalance = 500);
            Enter(EGame.ThreeCard, "tcpoor");
            Betting(table.Session, 2);

            Player.Run("click " + Tc + "/Zone2/BtnBet");
            Assert.True(Until(() => TextOf(Tc + "/TxtMessage") == "Số dư không đủ"));
            // The refused bet leaves the zone at "0" and the server balance at 500.
            Assert.Equal("0", TextOf(Tc + "/Zone2/TxtMyBet"));
            Assert.Equal(500, poor.ZonBalance);
        }

        [Fact]
        public void MultiGame_HoldsThreeGamesAtMost()
        {
            Enter(EGame.TaiXiu, "demo");
            MultiGameManager multi = MultiGameManager.Instance;
            multi.AddGame(EGame.ThreeCard);
            multi.AddGame(EGame.HiLo);
            // Three games fill the limit: the newest (HiLo) is in the main area and the earlier
            // ones sit in side slots. The third slot stays NotChoose.
            Assert.Equal("3\n/3", TextOf(Game + "/TxtNumGame"));
            Assert.Equal(new[] { EGame.TaiXiu, EGame.ThreeCard, EGame.NotChoose },
                multi.GameContainers.Select(c => c.GetComponent<Assets.Scripts.Managers.Games.MultiGames.MultiGameElement>().GameId));
            Assert.NotNull(Commands.Find(Game + "/MultiContainer/GameContainer1/Taixiu/TaiXiu_Panel/Container"));

            multi.AddGame(EGame.MiniPoker);
            // A fourth game is refused with a message. The count stays 3 and HiLo stays current.
            Assert.True(Until(() => TextOf(GameMessage) == "Bạn được phép chơi đồng thời tối đa 3 game"));
            Assert.Equal("3\n/3", TextOf(Game + "/TxtNumGame"));
            Assert.Equal(EGame.HiLo, multi.CurrentGame);

            // A game brought back from its side slot frees that slot for the one it displaces,
            // and choosing the game already in the main area leaves it there.
            multi.AddGame(EGame.ThreeCard);
            multi.AddGame(EGame.ThreeCard);
            // Tracing the two calls: ThreeCard moves from its slot into the main area, and HiLo
            // takes the freed slot, giving TaiXiu, HiLo, NotChoose. The second call finds
            // ThreeCard already in the main area and changes nothing.
            Assert.Equal(EGame.ThreeCard, multi.CurrentGame);
            Assert.NotNull(Commands.Find(Game + "/MainContainer/3Cay"));
            Assert.Equal(new[] { EGame.TaiXiu, EGame.HiLo, EGame.NotChoose },
                multi.GameContainers.Select(c => c.GetComponent<Assets.Scripts.Managers.Games.MultiGames.MultiGameElement>().GameId));

            // Clicking side slot 1 brings TaiXiu to the main area. Closing it there lowers the
            // count to 2 and removes its panel.
            Player.Run("click " + Game + "/MultiContainer/GameContainer1");
            Assert.Equal(EGame.TaiXiu, multi.CurrentGame);
            Assert.NotNull(Commands.Find(Tx));
            Player.Run("click " + Tx + "/BtnClose");
            Assert.Equal("2\n/3", TextOf(Game + "/TxtNumGame"));
            Assert.Null(Commands.Find(Tx));
        }

        [Fact]
        public void MultiGame_TheHeadersBackClosesTheMainGame_AndTheLastGoesBackToTheLobby()
        {
            Account account = Enter(EGame.TaiXiu, "mgback");
            MultiGameManager.Instance.AddGame(EGame.Cowboy);
            // The server's hub list shows when the client has opened the Cowboy connection for
            // this account.
            Assert.True(Until(() => Backend.Server.Hubs.Clients.Any(c => c.Account == account && c.Hubs.Contains("CowboyHub"))), "Cowboy not open");

            // The header's back closes only the game in the main area. TaiXiu comes back, and the
            // server drops the account's CowboyHub connection.
            Player.Run("click " + GamePopups + "/Header_BackForward/BtnBack");
            Assert.Equal(EGame.TaiXiu, MultiGameManager.Instance.CurrentGame);
            Assert.Equal("1\n/3", TextOf(Game + "/TxtNumGame"));
            Assert.Null(Commands.Find(Game + "/MainContainer/CowBoy"));
            Assert.True(Until(() => !Backend.Server.Hubs.Clients.Any(c => c.Account == account && c.Hubs.Contains("CowboyHub"))), "Cowboy hub still there");

            // Back with a single game left returns to the lobby and the InLobby state.
            Player.Run("click " + GamePopups + "/Header_BackForward/BtnBack");
            Assert.True(Until(() => Commands.Find(Lobby) != null));
            Assert.Equal(EUserState.InLobby, GameManager.Instance.UserState);
        }

        [Fact]
        public void MinigameHub_ConnectsUnderTheLoading_AndALostConnectionGoesBackToTheLobby()
        {
            // Open is used instead of Enter so the loading popup can be seen while the hub is not
            // yet connected.
            Account account = Open(EGame.ThreeCard, "mghub");
            Assert.True(Until(() => Shown(GamePopups + "/PopupLoading")), "no loading");
            Assert.False(Hub.IsInit);
            // The hub connects under the loading popup, which is hidden only once IsInit is true.
            // The session text then fills in.
            Assert.True(Until(() => Hub.IsInit && !Shown(GamePopups + "/PopupLoading")), "not connected");
            Assert.True(Until(() => TextOf(Tc + "/TxtSession") != ""));

            // Dropping every minigameHub connection of this account on the server starts the
            // client's reconnect attempts.
            foreach (HubClient c in Backend.Server.Hubs.Clients.Where(c => c.Account == account && c.Hubs.Contains("minigameHub")))
            {
                Backend.Server.Hubs.Drop(c.Id);
            }
            // The client first flashes a reconnect text on the game panel, then shows a failure
            // message when reconnecting fails. The waits are allowed 20 and 30.
            Assert.True(Until(() => TextOf(Tc + "/TxtMessage") == "Kết nối lại", 20), "no reconnect flash");
            Assert.True(Until(() => TextOf(GameMessage) == "Kết nối thất bại", 30), "no failure confirm");

            // Confirming the failure leaves the hub uninitialised and returns to the lobby, still
            // signed in, in the InLobby state.
            Player.Run("click " + GamePopups + "/PopupMessage//*611270502*/");
            Assert.False(Hub.IsInit);
            Assert.True(Until(() => Commands.Find(Lobby) != null && Commands.Find("LobbyManager/UIContainer/HeaderController/ObjLogin") != null));
            Assert.Equal(EUserState.InLobby, GameManager.Instance.UserState);
        }
    }
}
