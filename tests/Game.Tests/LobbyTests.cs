/*
 * Drives the lobby scene end to end through the client, against a backend reached from
 * Backend.Server. Each test boots the lobby with StartLobby, sometimes with an unreachable port or
 * a review flag. It then acts with Player.Run click and type commands on scene paths, and asserts
 * on objects found by path and on GameManager's state. Effects that arrive later than the click,
 * such as after login, a download or a server reply, are wrapped in Until. Accounts are either
 * opened fresh under a random name or are the existing "demo" and "vip" users.
 */
using System.Linq;
using Tortanix.Scripts.Enums;
using UnityEngine;
using UnityEngine.UI;
using Host;
using Xunit;

namespace Game.Tests
{
    public class LobbyTests : ClientTest
    {
        [Fact]
        public void Preload_ShowsPercent_AndHidesAtHundred()
        {
            StartLobby();

            // These checks run without Until, so they rely on StartLobby having finished
            // preloading: the counter already reads its final value and the preload panel is
            // inactive. The Cowboy tile existing shows that the lobby list was built.
            Assert.Equal("100%", Get<Text>("Preload/PreloadAsset/TxtProgress").text);
            Assert.False(Commands.Find("Preload/PreloadAsset").activeSelf);
            Assert.NotNull(Commands.Find(Lobby + "/ObjLobby/ObjGameList/Cowboy"));
        }

        [Fact]
        public void Preload_WithoutBackend_ShowsMessageAndQuitButton()
        {
            // Port 1 sends the client to a backend it cannot reach, so preloading ends in a
            // message box with a quit button instead of the lobby.
            StartLobby(port: 1);

            Assert.True(Until(() => Commands.Find("Preload/MessageBox").activeSelf));
            Assert.Contains("tài nguyên", Get<Text>("Preload/MessageBox/TxtDescription").text);
            // The button's quit request is seen through Application.QuitRequested rather than
            // through the process ending.
            Player.Run("click Preload/ObjBtn");
            Assert.True(Application.QuitRequested);
        }

        [Fact]
        public void Login_FillsAccount_AndLobbyCounters()
        {
            StartLobby();
            // The handler is attached before Login so that an event raised during login is caught.
            // raised is read only after the first Until, because the event can come later than
            // Login returns.
            bool raised = false;
            GameManager.OnLoginSuccess += () => raised = true;

            // Takes the first 8 hex digits of a 32-digit "N" Guid, giving a name such as
            // "u3f9a0c1b", so repeated runs never reuse an account.
            string name = "u" + System.Guid.NewGuid().ToString("N").Substring(0, 8);
            Backend.Server.OpenAccount(name, "123456", false);
            Login(name);

            // The new account's numbers come from the server: 2 unread mails, 3 wheel turns and a
            // balance of 1000000, which shows with dots grouping the thousands.
            Assert.True(Until(() => Get<Text>(Lobby + "/ObjFooter/BtnInbox/TxtUnread").text == "2"));
            Assert.True(raised);
            Assert.True(GameManager.Instance.IsLogin);
            Assert.Equal(EUserState.InLobby, GameManager.Instance.UserState);
            Assert.Equal(name, GameManager.Instance.AccountInfo.Username);
            Assert.True(Until(() => Get<Text>(Lobby + "/ObjContinue/BtnLuckyWheel/TxtTurnSpin").text == "3"));
            Assert.Equal("1.000.000", Get<Text>("LobbyManager/UIContainer/HeaderController/ObjLogin/TxtBalance").text);
        }

        [Fact]
        public void LoginOtp_EmptyWrongAndRightCode()
        {
            StartLobby();
            Login("vip");
            // The vip user is not signed in directly. The server writes the code it sends into
            // Backend.Log, and the popup must exist before the code can be typed.
            Assert.True(Until(() => Commands.Find(Popups + "/PopupLoginOtp") != null && Backend.Log.Any(l => l.StartsWith("SMS to vip"))));
            // The code is the last space-separated word of the latest SMS line for vip.
            string otp = Backend.Log.Last(l => l.StartsWith("SMS to vip")).Split(' ').Last();
            string form = Popups + "/PopupLoginOtp";

            Player.Run("click " + form + "/Button_Login");
            // An empty code is checked without waiting, so its refusal is immediate. The text
            // shown is the raw key "notice_infor3".
            Assert.Equal("notice_infor3", Get<Text>(Message).text);

            // Picks a wrong code that can never match the real one: if the real code is 000000, it
            // types 111111.
            Player.Run("type " + form + "/InputField_Note " + (otp == "000000" ? "111111" : "000000"));
            Player.Run("click " + form + "/Button_Login");
            // The wrong code needs a server round trip, hence Until, and it must leave the user
            // signed out.
            Assert.True(Until(() => Get<Text>(Message).text == "Mã được sử dụng hoặc đã hết hạn"));
            Assert.False(GameManager.Instance.IsLogin);

            Player.Run("type " + form + "/InputField_Note " + otp);
            Player.Run("click " + form + "/Button_Login");
            Assert.True(Until(() => GameManager.Instance.IsLogin));
            // A successful login saves exactly one account entry (Single), with the password it
            // was opened with.
            Assert.Equal("vip", MemoryHelper.GetListAccountSave().Single().AccountName);
            Assert.Equal("123456", MemoryHelper.GetListAccountSave().Single().Password);
            Assert.False(Commands.Find(form).activeSelf);
        }

        [Fact]
        public void ReviewMode_DestroysGiftWheelAndShop_AndShowsAgencyFooter()
        {
            // In review mode the gift, shop and agree-authorize objects are destroyed, so Find
            // returns null, while the home button is only made inactive.
            StartLobby(inReview: 11);

            Assert.Null(Commands.Find(Lobby + "/ObjContinue/BtnGift"));
            Assert.Null(Commands.Find(Lobby + "/ObjFooter/BtnShop"));
            Assert.Null(Commands.Find(Lobby + "/ObjAgreeAuthorize"));
            Assert.True(Commands.Find(Lobby + "/ObjAgencyAuthorizeFooter").activeSelf);
            Assert.False(Commands.Find(Lobby + "/ObjFooter/ObjMenu/BtnHome").activeSelf);
        }

        [Fact]
        public void ButtonConfig_HidesDisabledButton()
        {
            StartLobby();
            // The lobby is destroyed and rebuilt by LoadResourcesSuccess so that the changed
            // button config is read during the build. Engine.Step then lets a frame run before the
            // checks.
            Destroy(Lobby);
            // Turning off the Shop key hides BtnTopup, while BtnShop stays active, as the asserts
            // below show.
            GameManager.GameConfig.ButtonConfig.EnableButton[KeyButtonLobby.Shop] = false;
            LobbyManager.Instance.LoadResourcesSuccess();
            Engine.Step();

            Assert.False(Commands.Find(Lobby + "/ObjFooter/BtnTopup").activeSelf);
            Assert.True(Commands.Find(Lobby + "/ObjFooter/BtnShop").activeSelf);
        }

        private static void Destroy(string path)
        {
            // DestroyImmediate removes the object at once, so the rebuilt lobby is the only object
            // at that path when Find runs.
            Object.DestroyImmediate(Commands.Find(path));
        }

        [Fact]
        public void LobbyButtons_NeedLogin_ThenOpenTheirPopups()
        {
            StartLobby();
            Player.Run("click " + Lobby + "/ObjFooter/BtnInbox");
            // Before login the inbox button only shows the auth-fail text and creates no popup.
            Assert.Equal(K.Lang.MessageAuthFail, Get<Text>(Message).text);
            Assert.Null(Commands.Find(Popups + "/PopupInbox"));

            Login("demo");
            Assert.True(Until(() => GameManager.Instance.IsLogin));
            // The three buttons are clicked before any check, so all three popups must open and
            // stay active together.
            Player.Run("click " + Lobby + "/ObjFooter/BtnInbox");
            Player.Run("click " + Lobby + "/ObjContinue/BtnGift");
            Player.Run("click " + Lobby + "/ObjFooter/BtnTopup");

            Assert.True(Commands.Find(Popups + "/PopupInbox").activeSelf);
            Assert.True(Commands.Find(Popups + "/PopupGiftCode").activeSelf);
            Assert.True(Commands.Find(Popups + "/PopupShop").activeSelf);
        }

        [Fact]
        public void SoundAndWallet_TurnSoundOff_AndLogOut()
        {
            StartLobby();
            Login("demo");
            Assert.True(Until(() => GameManager.Instance.IsLogin));

            Player.Run("click " + Lobby + "/ObjFooter/ObjMenu/BtnSoundOn");
            // Sound off is stored in PlayerPrefs as the FalseConstans string, and the on button is
            // swapped for the off button.
            Assert.Equal(ConstansValue.FalseConstans, PlayerPrefs.GetString(PKeys.SoundOn));
            Assert.True(Commands.Find(Lobby + "/ObjFooter/ObjMenu/BtnSoundOff").activeSelf);

            Player.Run("click " + Lobby + "/ObjFooter/BtnMenu");
            Player.Run("click " + Lobby + "/ObjFooter/BtnMenu");
            // The wallet button asks for a confirmation. Confirming it signs the user out, resets
            // the unread counter to "0" and switches the header to its not-logged-in object.
            Player.Run("click " + Lobby + "/ObjFooter/ObjMenu/BtnWallet");
            Player.Run("click " + Popups + "/PopupConfirm//*611270537*/");

            Assert.False(GameManager.Instance.IsLogin);
            Assert.Equal("0", Get<Text>(Lobby + "/ObjFooter/BtnInbox/TxtUnread").text);
            Assert.True(Commands.Find("LobbyManager/UIContainer/HeaderController/ObjNotLogin").activeSelf);
        }

        [Fact]
        public void GameTile_DownloadsThenEntersGame_OrAsksForRoom()
        {
            StartLobby();
            string tiles = Lobby + "/ObjLobby/ObjGameList/";
            Player.Run("click " + tiles + "TaiXiu");
            // Without login, a game tile shows a message instead of downloading.
            Assert.Equal("Bạn phải đăng nhập để vào game.", Get<Text>(Message).text);

            Login("demo");
            Assert.True(Until(() => GameManager.Instance.IsLogin));
            // The first click on a tile starts its download, shown by the Downloading object. Only
            // a click after Downloading is hidden enters the game. VQZ asks for a room first,
            // while TaiXiu opens straight into MultiGameManager and sets CurGame and the InGame
            // state.
            Player.Run("click " + tiles + "VQZ");
            Assert.True(Until(() => !Commands.Find(tiles + "VQZ/Downloading").activeSelf));
            Player.Run("click " + tiles + "VQZ");
            Assert.True(Until(() => Commands.Find(Popups + "/PopupChooseRoom") != null));

            Player.Run("click " + tiles + "TaiXiu");
            Assert.True(Until(() => !Commands.Find(tiles + "TaiXiu/Downloading").activeSelf));
            Player.Run("click " + tiles + "TaiXiu");
            Assert.True(Until(() => Commands.Find("MultiGameManager/MainContainer/Taixiu") != null));
            Assert.Equal(EGame.TaiXiu, GameManager.Instance.CurGame);
            Assert.Equal(EUserState.InGame, GameManager.Instance.UserState);
        }
    }
}
