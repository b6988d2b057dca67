/*
 * Drives the client through the fishing game from login to table: each test logs in, enters the
 * game from its lobby tile, and then checks the UI text against the backend's own account records
 * and log. The helpers run in order. Enter comes first, Exchange moves balance into the game, Join
 * opens a numbered room's table and Leave returns to the room lobby. One test connects a second
 * Photon peer as another player. Another builds raw operation responses with Response and hands
 * them straight to the network handler to check how each code is routed.
 */
using System.Collections.Generic;
using System.Linq;
using ExitGames.Client.Photon;
using GameServer;
using Host;
using ObroTor;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>The fishing game, entered from its lobby tile, against the stand-in's fishing side.</summary>
    public class FishingTests : ClientTest
    {
        /// <summary>
        /// Only the tile path hangs off the base class's Lobby path; the other paths are rooted at
        /// the fishing UI's manager.
        /// </summary>
        private const string Tile = Lobby + "/ObjLobby/ObjGameList/ObroTor";
        private const string RoomLobby = "UIManager/LobbyPanel";
        private const string Table = "UIManager/InGamePanel";
        private const string Dialogs = "UIManager/PopupPanel";
        private const string Chat = Table + "/ChatUI";

        /// <summary>Logs in, enters the game from its tile and waits for the room lobby.</summary>
        private void Enter()
        {
            StartLobby(inReview: 11);
            Login("demo");
            Assert.True(Until(() => GameManager.Instance.IsLogin));
            Player.Run("click " + Tile);
            Player.Run("wait 1");
            // The condition null-checks Find first, because the room lobby may not exist yet and
            // reading activeInHierarchy on a missing object would throw.
            Player.Run("click " + Tile);
            Assert.True(Until(() => Commands.Find(RoomLobby) != null && Commands.Find(RoomLobby).activeInHierarchy));
        }

        /// <summary>
        /// Looked up again on every read, so assertions compare the UI with the backend's current
        /// record rather than a client copy.
        /// </summary>
        private static Account Demo { get { return Backend.Server.Bank.Find("demo"); } }

        /// <summary>
        /// Formats with the client's own formatter, so expected strings match the displayed text
        /// exactly.
        /// </summary>
        private static string Money(long value) { return AppUtils.formatMoney4(value); }

        private void Exchange(long rik)
        {
            // Snapshot of the client balance; the wait below passes only when it has grown by
            // exactly rik, e.g. 5000 before and 100000 exchanged gives 105000.
            long gem = ObroTorMainPlayerInfo.Instance.InGameBalance;
            SendRequest.MST_Client_Exchange_Rik_To_Gem(new Dictionary<byte, object> { { 1, rik } });
            Assert.True(Until(() => ObroTorMainPlayerInfo.Instance.InGameBalance == gem + rik));
            Player.Run("click " + Dialogs + "/CommandPopup/btn_Close");
        }

        private void Join(int room)
        {
            Player.Run("click " + RoomLobby + "/BtnNormalGame");
            // Room rows are named "Room" plus the number, so Join(5) waits for RoomList/Room5
            // before clicking its BtnJoin.
            Assert.True(Until(() => Commands.Find(RoomLobby + "/RoomList/Room" + room) != null));
            Player.Run("click " + RoomLobby + "/RoomList/Room" + room + "/BtnJoin");
            // Join returns only once the table panel is active.
            Assert.True(Until(() => Commands.Find(Table).activeInHierarchy));
        }

        /// <summary>Leaves the table, confirmed, for the room lobby.</summary>
        private void Leave()
        {
            Player.Run("click " + Table + "/BtnBack");
            // Back only asks for confirmation; the room lobby appears after the Yes click.
            Player.Run("click " + Dialogs + "/ConfirmPopup/btn_Yes");
            Assert.True(Until(() => Commands.Find(RoomLobby).activeInHierarchy));
        }

        private static string LastCaptcha()
        {
            // Reads the backend log under its lock and returns the last word of the newest captcha
            // line; Last throws if no such line exists yet, so callers wait for one first.
            lock (Backend.Log) return Backend.Log.Last(l => l.StartsWith("fishing captcha for demo")).Split(' ').Last();
        }

        [Fact]
        public void Login_ShowsRoomLobby_AndRefusedLoginReachesLoginFail()
        {
            Enter();
            Assert.Equal("demo", Get<Text>(RoomLobby + "/TxtName").text);
            Assert.Equal(Money(Demo.ZonBalance), Get<Text>(RoomLobby + "/TxtOutGameBalance").text);
            Assert.Equal(SCREEN_CODE.LOBBY, ScreenManager.Instance.currentScreen);

            // Resending login under another name must show the failure popup and leave the screen
            // unchanged; the null-conditional lets the wait poll before the popup exists.
            ObroTorMainPlayerInfo.Instance.UserName = "vip";
            GateGameTranslate.Instance.SendLoginMessage();
            Assert.True(Until(() => Get<Text>(Dialogs + "/CommandPopup/messageDisplay_txt")?.text == "LOGIN_INFO_FAIL"));
            Assert.Equal(SCREEN_CODE.LOBBY, ScreenManager.Instance.currentScreen);
        }

        [Fact]
        public void JoinAndLeave_ShowsTable_OtherPlayersNotice_AndSyncsTime()
        {
            Enter();
            Exchange(100000);
            Join(5);
            Assert.Equal("Ngư Tướng #5 - 100", Get<Text>(Table + "/TxtRoom").text);
            // The label is found through the main actor's sitting id, so the check holds whichever
            // seat the server assigns.
            Assert.Equal("demo", Get<Text>("InGameManager/ActorInfoContainObject/Actor" + InGameLogicManager.Instance.bancaGameLogic.mainActor.ActorProperties.sittingId + "/txtNameActor").text);

            var other = new Listener();
            var peer = new PhotonPeer(other, ConnectionProtocol.WebSocket);
            string url = GameManager.GameConfig.DomainConfig.TLNUrlConfig;
            peer.Connect("ws" + url.Substring(url.IndexOf(':')), "photon");
            Assert.True(Until(() => peer.PeerState == PeerStateValue.Connected));
            Backend.Server.Bank.Change(Backend.Server.Bank.Find("vip"), a => a.Gem = 1000);
            // Operation 1 signs in as vip with a session the bank opens, and operation 2 with 5L
            // enters room 5, the room demo is sitting in.
            peer.OpCustom(1, new Dictionary<byte, object> { { 1, "vip" }, { 2, Backend.Server.Bank.OpenSession(Backend.Server.Bank.Find("vip")) } }, true);
            peer.OpCustom(2, new Dictionary<byte, object> { { 1, 5L } }, true);
            Assert.True(Until(() => Get<Text>(Table + "/RoomNotify//*611304458*/").text == "vip has_joined_room"));
            // Operation 3, sent with no parameters, must produce the exit notice on demo's table.
            peer.OpCustom(3, new Dictionary<byte, object>(), true);
            Assert.True(Until(() => Get<Text>(Table + "/RoomNotify//*611304458*/").text == "vip has_exited_room"));
            peer.Disconnect();

            Leave();
            // After leaving, the room lobby's in-game balance must match the backend's Gem.
            Assert.Equal(Money(Demo.Gem), Get<Text>(RoomLobby + "/TxtInGameBalance").text);
        }

        [Fact]
        public void Chat_DropsShortAndTooQuickLines_AndQuickChatEchoes()
        {
            Enter();
            Exchange(100000);
            Join(6);
            Player.Run("type " + Chat + "/MsgInput_ipf hi");
            Player.Run("click " + Chat + "/btn_Enter");
            // "hi" stays in the field, so it was not sent.
            Assert.Equal("hi", Get<InputField>(Chat + "/MsgInput_ipf").text);
            // The one-second wait lets "xin chao" go through; "lan nua", sent straight after it,
            // stays in the field as too quick.
            Player.Run("wait 1");
            Player.Run("type " + Chat + "/MsgInput_ipf xin chao");
            Player.Run("click " + Chat + "/btn_Enter");
            Player.Run("type " + Chat + "/MsgInput_ipf lan nua");
            Player.Run("click " + Chat + "/btn_Enter");
            Assert.Equal("lan nua", Get<InputField>(Chat + "/MsgInput_ipf").text);
            Player.Run("click " + Chat + "/btnPreChat1");
            Assert.True(Until(() => Get<Text>(Chat + "/MsgList_txt").text.Contains("Anh em cháy túi rồi đừng bắn nữa")));
            string[] lines = Get<Text>(Chat + "/MsgList_txt").text.Split('\n').Where(l => l.Length > 0).ToArray();
            // Each chat line has the form "name: message", so index 1 after splitting on ": " is
            // the message; exactly two lines must remain.
            Assert.Equal(new[] { "xin chao", "Anh em cháy túi rồi đừng bắn nữa" }, lines.Select(l => l.Split(": ")[1]));
        }

        [Fact]
        public void Exchange_ChecksCaptchaEmptyFieldAndMinimum_ThenMovesMoney()
        {
            Enter();
            Player.Run("click " + RoomLobby + "/BtnShop");
            string shop = Dialogs + "/ShopPopup";
            // Opening the shop logs a captcha for demo; LastCaptcha needs that line.
            Assert.True(Until(() => Backend.Log.Any(l => l.StartsWith("fishing captcha for demo"))));

            Player.Run("click " + shop + "//*611305365*/");
            // Checked without waiting, so an empty form is answered at once by the client.
            Assert.Equal("/*611262097*/", Get<Text>(Dialogs + "/CommandPopup/messageDisplay_txt").text);
            Player.Run("click " + Dialogs + "/CommandPopup/btn_Close");

            Player.Run("type " + shop + "//*611303509*/ 5000");
            // The captcha is read again before each attempt.
            Player.Run("type " + shop + "//*611277757*/ " + LastCaptcha());
            Player.Run("click " + shop + "//*611305365*/");
            // 5000 with a valid captcha is refused as below the minimum.
            Assert.True(Until(() => Get<Text>(Dialogs + "/CommandPopup/messageDisplay_txt").text == "LESS_MIN_CHANGE_MONEY_RIK_FAIL"));
            Player.Run("click " + Dialogs + "/CommandPopup/btn_Close");

            long rik = Demo.ZonBalance, gem = Demo.Gem;
            Player.Run("type " + shop + "//*611303509*/ 20000");
            Player.Run("type " + shop + "//*611277757*/ " + LastCaptcha());
            Player.Run("click " + shop + "//*611305365*/");
            Assert.True(Until(() => Get<Text>(Dialogs + "/CommandPopup/messageDisplay_txt").text == "request_success"));
            Assert.Equal(rik - 20000, Demo.ZonBalance);
            // 20000 leaves ZonBalance and arrives in Gem one to one.
            Assert.Equal(gem + 20000, Demo.Gem);
            Assert.Equal(Money(gem + 20000), Get<Text>(RoomLobby + "/TxtInGameBalance").text);
        }

        [Fact]
        public void History_ShowsStayAndExchangePages()
        {
            Enter();
            Exchange(123000);
            Join(7);
            Leave();

            Player.Run("click " + RoomLobby + "/BtnHistory");
            string history = Dialogs + "/HistoryPopup";
            // The stay in room 7 is listed first; the null-conditional covers the row not yet
            // being built.
            Assert.True(Until(() => Get<Text>(history + "/Play_element/Room")?.text == "#7"));
            Assert.Equal("Ngư Thần", Get<Text>(history + "/Play_element/Note").text);
            Player.Run("click " + history + "/Cash_in_view_button");
            Assert.True(Until(() => Get<Text>(history + "/Cash_in_element/Money").text == Money(123000)));
            // The first-page button is active exactly when there are more than ten cash-ins.
            Assert.Equal(Demo.FishingCashIns.Count > 10, Commands.Find(history + "/First_cash_in_page_button(Clone)").activeSelf);
        }

        [Fact]
        public void Exchange_AtTheTable_IsLeftOutOfTheStaysResult()
        {
            Enter();
            Exchange(10000);
            Join(4);
            // The second exchange happens while seated at the table, and the stay's result must
            // still read "0".
            Exchange(20000);
            Leave();
            Player.Run("click " + RoomLobby + "/BtnHistory");
            Assert.True(Until(() => Get<Text>(Dialogs + "/HistoryPopup/Play_element/Room")?.text == "#4"));
            Assert.Equal("0", Get<Text>(Dialogs + "/HistoryPopup/Play_element/Money").text);
        }

        [Fact]
        public void Idle_CountsDownTenSeconds_ThenLeavesTheRoom()
        {
            Enter();
            Exchange(100000);
            Join(8);
            // No countdown after 119.5 seconds, but one more second shows it at 10, so the idle
            // limit falls between these two times after joining.
            Engine.Run(119.5f);
            Assert.Null(Commands.Find(Dialogs + "/CountDownPopup"));
            Engine.Run(1f);
            Assert.True(Commands.Find(Dialogs + "/CountDownPopup").activeInHierarchy);
            Assert.Equal("10", Get<Text>(Dialogs + "/CountDownPopup/TxtTime").text);
            // Once the ten seconds run out, the client leaves for the room lobby and its screen.
            Engine.Run(10f);
            Assert.True(Until(() => Commands.Find(RoomLobby).activeInHierarchy));
            Assert.Equal(SCREEN_CODE.LOBBY, ScreenManager.Instance.currentScreen);
        }

        [Fact]
        public void Responses_AreRoutedByCode()
        {
            Enter();
            MyNetwork network = MyNetwork.Instance;
            // Each response is handled synchronously, so its effect is asserted without waiting;
            // code 19 carries room JSON whose isCanJoin false disables that room's Join.
            network.OnOperationResponse(Response(19, (1, new[] { "{\"roomId\":42,\"string_roomId\":\"42\",\"string_gameTypeName\":\"Ngư Sĩ\",\"numberPlayerInRoom\":4,\"isCanJoin\":false}" })));
            Assert.False(Get<Button>(RoomLobby + "/RoomList/Room42/BtnJoin").interactable);
            // For code 20, key 2 becomes the displayed in-game balance.
            network.OnOperationResponse(Response(20, (1, 7L), (2, 8L)));
            Assert.Equal("8", Get<Text>(RoomLobby + "/TxtInGameBalance").text);
            network.OnOperationResponse(Response(4, (1, 15), (2, 1), (3, 3)));
            Assert.Equal("DONT_EXCHANGE_WHEN_PLAYING", Get<Text>(Dialogs + "/CommandPopup/messageDisplay_txt").text);
            network.OnOperationResponse(Response(25, (1, "vip"), (2, 4L)));
            Assert.Equal("vip invite_join_room", Get<Text>(Dialogs + "/ConfirmPopup/messageDisplay_txt").text);
            network.OnOperationResponse(Response(16, (1, 3)));
            Assert.Equal("NOT_ENOUGHT_TO_EXCHANGE_GEM", Get<Text>(Dialogs + "/ConfirmPopup/messageDisplay_txt").text);
            network.OnOperationResponse(Response(10, (1, 0)));
            Assert.Equal(SCREEN_CODE.LOBBY, ScreenManager.Instance.currentScreen);
        }

        private static OperationResponse Response(int code, params (byte key, object value)[] values)
        {
            var response = new OperationResponse { OperationCode = (byte)code };
            // Key 200 also carries the code as an int; a pair with key 200 in values overwrites
            // it.
            response.Parameters[200] = code;
            foreach (var (key, value) in values) response.Parameters[key] = value;
            return response;
        }

        /// <summary>
        /// Records each operation response in arrival order and ignores status changes; the test
        /// follows the connection through PeerState.
        /// </summary>
        private class Listener : IPhotonPeerListener
        {
            public readonly List<OperationResponse> Responses = new List<OperationResponse>();
            public void OnOperationResponse(OperationResponse operationResponse) { Responses.Add(operationResponse); }
            public void OnStatusChanged(StatusCode statusCode) { }
        }
    }
}
