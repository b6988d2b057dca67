/*
 * Drives the game client through its account screens against Backend.Server, whose Account objects
 * the tests read directly to check what a screen change did on the server. Each test starts the
 * lobby, logs in, then clicks and types through Player.Run on scene paths, and uses Until to wait
 * for a screen or account value that arrives later. Most tests open a new account through
 * SignInFresh, so the balances, passwords and mail they change belong to no other test; the
 * history tests log in as "demo" instead. Captcha codes are read back from Backend.Log lines that
 * start with "captcha for" and end in the code.
 */
using System;
using System.Linq;
using GameServer;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class AccountScreenTests : ClientTest
    {
        private const string History = Popups + "/PopupHistory//*-1755861681*/";
        private const string Vault = Popups + "/PopupSecurity/SafeVault/rtSafeVault/ZonSafeVault_Desc";
        private const string Profile = Popups + "/PopupProfile";
        private const string Gift = Popups + "/PopupGiftCode";

        /// <summary>Signs in as a new account, so that changes stay its own.</summary>
        private Account SignInFresh(int inReview = 0)
        {
            // Eight hex characters of a new Guid give a name that in practice no other account
            // has.
            string name = "u" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The account is opened before the lobby starts. Its password, 123456, is what the
            // change-password test types as the current one.
            Account account = Backend.Server.OpenAccount(name, "123456", false);
            StartLobby(inReview);
            Login(name);
            Assert.True(Until(() => GameManager.Instance.IsLogin));
            return account;
        }

        private static string LastCaptcha()
        {
            // Takes the last word of the newest "captcha for" line, whichever account it belongs
            // to. The lock is taken on Backend.Log itself, so the read does not run alongside
            // other code that locks that list.
            lock (Backend.Log) return Backend.Log.Last(l => l.StartsWith("captcha for")).Split(' ').Last();
        }

        private static string Shown(string path)
        {
            return Get<Text>(path).text;
        }

        [Fact]
        public void History_ListsCreditRows_AndCardDetail()
        {
            StartLobby();
            Login("demo");
            Assert.True(Until(() => GameManager.Instance.IsLogin));

            // The history popup opens from the footer menu. Clicking the tab fills the list, and
            // demo's first row must show the expected service text and +1.000.000, with dots
            // grouping thousands.
            Player.Run("click " + Lobby + "/ObjFooter/ObjMenu/BtnHistory");
            Player.Run("click " + History + "//*-1755861625*/");
            Assert.True(Until(() => Commands.Find(History + "//*-1755861567*//Element0/TxtService") != null));
            Assert.Equal("Nạp thẻ", Shown(History + "//*-1755861567*//Element0/TxtService"));
            Assert.Equal("+1.000.000", Shown(History + "//*-1755861567*//Element0/TxtIcon1/TxtZon"));

            // Clicking that row shows a card list of three rows, the first serial starting with
            // SE, while the TransactionDetail panel stays hidden.
            Player.Run("click " + History + "//*-1755861567*//Element0");
            string cards = History + "//*-1755863527*//CardInfo/ScrollView/Viewport/Content";
            Assert.True(Until(() => Commands.Find(cards).transform.childCount == 3));
            Assert.StartsWith("SE", Shown(cards + "/CardPhoneElement(Clone)/TxtSerial"));
            Assert.False(Commands.Find(History + "//*-1755863527*//TransactionDetail").activeSelf);
        }

        [Fact]
        public void History_InReview_HasNoTransferTab()
        {
            StartLobby(inReview: 11);
            Login("demo");
            Assert.True(Until(() => GameManager.Instance.IsLogin));

            Player.Run("click " + Lobby + "/ObjFooter/ObjMenu/BtnHistory");

            // With inReview 11 the first of these panels must exist and the second must not.
            Assert.NotNull(Commands.Find(History + "//*-1755861726*/"));
            Assert.Null(Commands.Find(History + "//*-1755861650*/"));
        }

        [Fact]
        public void Profile_ChangesAvatar_AndChecksInfoFields()
        {
            Account account = SignInFresh();
            Player.Run("click LobbyManager/UIContainer/HeaderController/ObjLogin/ImgAvatar");
            Player.Run("click " + Profile + "/InfoData/BtnAvatar");
            // Button(Clone)#4 is the avatar button that leads to AvatarID 4, as the checks below
            // show.
            Player.Run("click " + Profile + "/ChangeAvatar/Content/Popup/ScrollView/Viewport/Content/Button(Clone)#4");
            Player.Run("click " + Profile + "/ChangeAvatar/Content/Popup/btn_updateAvatar");

            // Until waits for the client's account info; the server's AvatarID is then checked at
            // once. The sprite name follows Avatar_ plus the ID in both the popup and the header,
            // and the header one is given a wait.
            Assert.True(Until(() => GameManager.Instance.AccountInfo.AvatarID == 4));
            Assert.Equal(4, account.AvatarID);
            Assert.Equal("Avatar_4", Get<Image>(Profile + "/InfoData/ImgAvatar").sprite.name);
            Assert.True(Until(() => Get<Image>("LobbyManager/UIContainer/HeaderController/ObjLogin/ImgAvatar").sprite.name == "Avatar_4"));

            Player.Run("click " + Profile + "/InfoData/BtnUpdateInfo");
            Player.Run("type " + Profile + "/UpdateMyInfo/UIInput_DisplayName An");
            Player.Run("click " + Profile + "/UpdateMyInfo/UIButton_Change");
            // With only a display name typed, the missing-email text is checked right after the
            // click, with no wait.
            Assert.Equal("email không thể để trống", Shown(Message));
            Player.Run("type " + Profile + "/UpdateMyInfo/UIInput_Email an@mail.vn");
            Player.Run("type " + Profile + "/UpdateMyInfo/UIInput_Address Ha Noi");
            Player.Run("click " + Profile + "/UpdateMyInfo/UIButton_Change");
            // Once email and address are filled, success needs a wait. After it the server holds
            // the new email and the info panel is shown again.
            Assert.True(Until(() => Shown(Message) == "Cập nhật thông tin thành công"));
            Assert.Equal("an@mail.vn", account.Email);
            Assert.True(Commands.Find(Profile + "/InfoData").activeSelf);
        }

        [Fact]
        public void ChangePassword_EmptyField_WrongAndRightCaptcha()
        {
            Account account = SignInFresh();
            Player.Run("click LobbyManager/UIContainer/HeaderController/ObjLogin/ImgAvatar");
            Player.Run("click " + Profile + "/InfoData/BtnPassword");
            string form = Profile + "/ChangePassword";
            // Waits until the newest captcha line equals "captcha for <user>: " plus the code
            // LastCaptcha reads. This makes sure the newest line belongs to this account, so later
            // reads get this form's code and not one issued to another test's account.
            Assert.True(Until(() => Backend.Log.Any(l => l == "captcha for " + account.Username + ": " + LastCaptcha())));

            // Submitting with every field empty gives the YouMustInput_Password key at once.
            Player.Run("click " + form + "/btn_submit");
            Assert.Equal("YouMustInput_Password", Shown(Message));

            Player.Run("type " + form + "/input_currentPassword 123456");
            Player.Run("type " + form + "/input_newPassword 654321");
            Player.Run("type " + form + "/input_confirmPassword 654321");
            Player.Run("type " + form + "/input_captcha 0");
            Player.Run("click " + form + "/btn_submit");
            // Captcha 0 is refused with Message_-999000. The password stays 123456, and the
            // loading popup is hidden again after the refusal.
            Assert.True(Until(() => Shown(Message) == "Message_-999000"));
            Assert.Equal("123456", account.Password);
            Assert.False(Commands.Find(Popups + "/PopupLoading").activeSelf);

            // A second captcha line for this account must appear after the refusal. Only the
            // captcha is retyped; the password fields keep what was typed above, and the change to
            // 654321 goes through.
            Assert.True(Until(() => Backend.Log.Count(l => l.StartsWith("captcha for " + account.Username)) == 2));
            Player.Run("type " + form + "/input_captcha " + LastCaptcha());
            Player.Run("click " + form + "/btn_submit");
            Assert.True(Until(() => account.Password == "654321"));
            Assert.True(Until(() => Shown(Message) == "ChangePasswordSuccessfully"));
        }

        [Fact]
        public void SafeVault_LocksAndUnlocksZon_WithCaptcha()
        {
            Account account = SignInFresh();
            Player.Run("click " + Lobby + "/ObjFooter/ObjMenu/BtnSecurity");
            // A fresh account shows a balance of 1.000.000.
            Assert.True(Until(() => Shown(Vault + "/Zon_Balance") == "1.000.000"));

            Player.Run("type " + Vault + "/frmZon_Block/InputAmount 300000");
            Player.Run("type " + Vault + "/frmZon_Block/InputCaptcha 0");
            Player.Run("click " + Vault + "/frmZon_Block/BtnSubmit");
            // The wrong captcha leaves ZonStock at 0.
            Assert.True(Until(() => Shown(Message) == "Sai mã xác nhận"));
            Assert.Equal(0, account.ZonStock);

            // Waits for at least five captcha lines for this account before reading the newest
            // code.
            Assert.True(Until(() => Backend.Log.Count(l => l.StartsWith("captcha for " + account.Username)) >= 5));
            Player.Run("type " + Vault + "/frmZon_Block/InputCaptcha " + LastCaptcha());
            Player.Run("click " + Vault + "/frmZon_Block/BtnSubmit");
            // Locking 300000 moves it from balance to stock: 1000000 - 300000 leaves 700000, shown
            // as 700.000 and held by the server account as well.
            Assert.True(Until(() => Shown(Vault + "/ZonSafeVault_SafeStock") == "300.000"));
            Assert.Equal("700.000", Shown(Vault + "/Zon_Balance"));
            Assert.Equal(700000, account.ZonBalance);

            Player.Run("click " + Vault + "/Block_Zon");
            Player.Run("type " + Vault + "/frmZon_UnBlock/InputAmount 500000");
            Player.Run("type " + Vault + "/frmZon_UnBlock/InputCaptcha " + LastCaptcha());
            Player.Run("click " + Vault + "/frmZon_UnBlock/BtnSubmit");
            // Unlocking 500000 from a stock of 300000 is refused with the expected message, and
            // the stock stays at 300000.
            Assert.True(Until(() => Shown(Message) == "Số dư không đủ"));
            Assert.Equal(300000, account.ZonStock);
        }

        [Fact]
        public void Inbox_ReadingMailDropsUnread_AndSendingReachesTheOther()
        {
            Account account = SignInFresh();
            // A new account starts with two unread mails on the footer badge.
            Assert.True(Until(() => Shown(Lobby + "/ObjFooter/BtnInbox/TxtUnread") == "2"));
            Player.Run("click " + Lobby + "/ObjFooter/BtnInbox");
            Assert.True(Until(() => Shown(Popups + "/PopupInbox/ListMail/Element(Clone)#0/txt_title") != ""));

            Player.Run("click " + Popups + "/PopupInbox/ListMail/Element(Clone)#0");
            // Opening the first mail lowers the count to 1 and shows that mail's subject.
            Assert.True(Until(() => Shown(Lobby + "/ObjFooter/BtnInbox/TxtUnread") == "1"));
            Assert.Equal("Chào mừng", Shown(Popups + "/PopupInbox/MailDetail/TxtSubject"));

            Player.Run("click " + Popups + "/PopupInbox/Tabs/CreateMail");
            Player.Run("click " + Popups + "/PopupInbox/CreateMail/BtnSend");
            // With no recipient and no subject, the validation text is checked right after the
            // click, with no wait.
            Assert.Equal("Vui lòng nhập người nhận và tiêu đề.", Shown(Message));
            // A refusal carries no data; its message still shows.
            Player.Run("type " + Popups + "/PopupInbox/CreateMail/InputTo nobody42");
            Player.Run("type " + Popups + "/PopupInbox/CreateMail/InputSubject Hi");
            Player.Run("click " + Popups + "/PopupInbox/CreateMail/BtnSend");
            // An unknown recipient's refusal is awaited with Until.
            Assert.True(Until(() => Shown(Message) == "Tài khoản nhận không tồn tại"));
            Player.Run("type " + Popups + "/PopupInbox/CreateMail/InputTo vip");
            Player.Run("type " + Popups + "/PopupInbox/CreateMail/InputSubject Hello " + account.Username);
            Player.Run("click " + Popups + "/PopupInbox/CreateMail/BtnSend");
            // Sending to vip puts the mail in that account's server inbox, and the first row of
            // the list then shows the subject. Because the subject holds this account's name, mail
            // that other tests send to vip does not match.
            Assert.True(Until(() => Backend.Server.Bank.Find("vip").Inbox.Any(m => m.Subject == "Hello " + account.Username)));
            Assert.True(Until(() => Shown(Popups + "/PopupInbox/ListMail/Element(Clone)#0/btn_star/txt_star") == "Hello " + account.Username));
        }

        [Fact]
        public void GiftCodes_CreateUseAndCancel()
        {
            Account account = SignInFresh();
            // InReview is set to 0 on the shared config after sign-in, before the gift popup
            // opens.
            GameManager.GameConfig.InReview = 0;
            Player.Run("click " + Lobby + "/ObjContinue/BtnGift");
            string tabs = Gift + "//*611213005*/";
            Assert.True(Commands.Find(tabs).activeSelf);

            Player.Run("click " + Gift + "//*611213144*/");
            string create = Gift + "//*611213292*/";
            Player.Run("type " + create + "/InputValue 1000");
            Player.Run("type " + create + "/InputQuantity 2");
            Player.Run("click " + create + "/BtnCreate");
            // Creating codes first asks for confirmation in PopupConfirm, which may take a frame
            // to appear.
            Assert.True(Until(() => Commands.Find(Popups + "/PopupConfirm") != null && Commands.Find(Popups + "/PopupConfirm").activeSelf));
            Player.Run("click " + Popups + "/PopupConfirm//*611270537*/");
            Assert.True(Until(() => Shown(create + "/TxtCodes").Contains("\n")));
            // Two codes of 1000 take 2000 from the balance: 1000000 - 2000 = 998000.
            Assert.Equal(998000, account.ZonBalance);

            // The codes are listed one per line. Redeeming the first brings the balance to 999000,
            // and redeeming the same code again is refused.
            string code = Shown(create + "/TxtCodes").Split('\n')[0];
            string add = Gift + "//*611213213*/";
            Player.Run("type " + add + "/InputCode " + code);
            Player.Run("click " + add + "/BtnSubmit");
            Assert.True(Until(() => account.ZonBalance == 999000));
            Player.Run("type " + add + "/InputCode " + code);
            Player.Run("click " + add + "/BtnSubmit");
            Assert.True(Until(() => Shown(Message) == "Mã quà tặng không hợp lệ hoặc đã được sử dụng"));

            Player.Run("click " + Gift + "//*611213079*/");
            string manager = Gift + "//*611211326*/";
            // The list holds two children, and the new batch is read from the one at index 1. Its
            // text is 1.000 x 2 with 1 in brackets after one code was used.
            Assert.True(Until(() => Commands.Find(manager).transform.childCount == 2));
            GameObject row = Commands.Find(manager).transform.GetChild(1).gameObject;
            Assert.Equal("1.000 x 2 (1)", row.transform.Find("TxtInfo").GetComponent<Text>().text);
            Player.Run("click " + manager + "/" + row.name + "/BtnCancel");
            // Cancelling the batch returns 1000, the value of the one code not yet used, which
            // brings the balance back to 1000000.
            Assert.True(Until(() => account.ZonBalance == 1000000));
        }

        [Fact]
        public void Topup_ListsCardPrices()
        {
            SignInFresh(inReview: 11);
            Player.Run("click " + Lobby + "/ObjFooter/BtnTopup");

            // With inReview 11 the top-up popup builds its price rows, and PriceElement5 shows
            // 500.000.
            Assert.True(Until(() => Commands.Find(Popups + "/PopupTopup/PriceElement5") != null));
            Assert.Equal("500.000", Shown(Popups + "/PopupTopup/PriceElement5/TxtPrice"));
        }
    }
}
