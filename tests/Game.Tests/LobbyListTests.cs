/*
 * Tests the lobby's list popups and header: the agency list and transfers from it, the rank list,
 * the lucky wheel's spin, history and top list, and the notices that cross the header. Rows are
 * read by child index under a scroll view's content. Click calls a button's listeners on a
 * Transform the test already holds, while Player.Run acts by path. LoginNewAccount gives tests a
 * fresh account, so turns and winnings start from the bank's defaults and rows can be told apart
 * by name. The wheel test puts a rigged random source into the bank and restores it after the
 * spin.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameServer;
using Host;
using Tortanix.Scripts.Configs;
using Tortanix.Scripts.Models.Common;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>Agency, rank, lucky wheel and the header's notices, from the lobby.</summary>
    public class LobbyListTests : ClientTest
    {
        private const string Agency = Popups + "/PopupAgency/ListAgency/Viewport/Content";
        private const string Wheel = Popups + "/PopupLuckyWheel";

        /// <summary>
        /// Returns the child at that position; it throws if the path is not found or the index is
        /// out of range.
        /// </summary>
        private static Transform Row(string content, int index)
        {
            return Commands.Find(content).transform.GetChild(index);
        }

        private static string TextOf(Transform row, string path)
        {
            return row.Find(path).GetComponent<Text>().text;
        }

        /// <summary>
        /// Calls the button's onClick listeners directly.
        /// </summary>
        private static void Click(Transform target)
        {
            target.GetComponent<Button>().onClick.Invoke();
        }

        /// <summary>A new account with its own turns, signed in from the lobby.</summary>
        private Account LoginNewAccount()
        {
            // The name is "lw" plus eight hex digits of a new GUID, e.g. "lw3f2a9c1b", so repeated
            // runs never reuse an account.
            Account account = Backend.Server.Bank.Add("lw" + Guid.NewGuid().ToString("N").Substring(0, 8), "123456", false);
            Login(account.Username);
            Assert.True(Until(() => GameManager.Instance.IsLogin));
            return account;
        }

        [Fact]
        public void Agency_ListsAgencies_AndTransferOpensWithTheNickname()
        {
            StartLobby();
            Login("demo");
            Assert.True(Until(() => GameManager.Instance.IsLogin));

            Player.Run("click " + Lobby + "/ObjFooter/BtnShop");
            // Waits for exactly two rows; row 0 is vip and row 1 is demo.
            Assert.True(Until(() => Commands.Find(Agency) != null && Commands.Find(Agency).transform.childCount == 2));
            Transform vip = Row(Agency, 0);
            Assert.Equal("vip", TextOf(vip, "TxtNickName"));
            Assert.Equal("Tran Minh", TextOf(vip, "TxtFullName"));
            Assert.Equal("Ha Noi", TextOf(vip, "TxtPlace"));
            Assert.Equal("0901000001", TextOf(vip, "TxtPhoneNumber"));
            Assert.Equal("demo", TextOf(Row(Agency, 1), "TxtNickName"));

            Click(vip.Find("BtnTransfer"));
            Assert.True(Commands.Find(Popups + "/PopupTransfer").activeSelf);
            Assert.Equal("vip", Get<InputField>(Popups + "/PopupTransfer/InputNickName").text);
            // Too much is refused by the server; an amount that the balance holds asks for a
            // confirm, which moves it into vip's account and both histories.
            Account demo = Backend.Server.Bank.Find("demo"), receiver = Backend.Server.Bank.Find("vip");
            long had = demo.ZonBalance, vipHad = receiver.ZonBalance;
            // One more than the whole balance, which the server refuses.
            Player.Run("type " + Popups + "/PopupTransfer/InputAmount " + (had + 1));
            Player.Run("click " + Popups + "/PopupTransfer/BtnTransfer");
            Assert.True(Until(() => Get<Text>(Message).text == "Số dư không đủ"));
            Player.Run("type " + Popups + "/PopupTransfer/InputAmount 1000");
            Player.Run("type " + Popups + "/PopupTransfer/InputReason thanks");
            Player.Run("click " + Popups + "/PopupTransfer/BtnTransfer");
            // The confirm text ends with the balance left after the transfer, e.g. had 1000000
            // gives "999.000 Zon?" with dot-grouped digits.
            Assert.True(Until(() => Get<Text>(Popups + "/PopupConfirm//*611270586*/").text.EndsWith(Utils.NumberGroup(had - 1000) + " Zon?")));
            Player.Run("click " + Popups + "/PopupConfirm//*611270537*/");
            // The sender is checked on the client's account info; the receiver on its backend
            // record.
            Assert.True(Until(() => GameManager.Instance.AccountInfo.ZonBalance == had - 1000));
            Assert.Equal(vipHad + 1000, receiver.ZonBalance);
            // Each side's first tab-2 transaction holds the signed amount: -1000 for demo, +1000
            // for vip.
            Assert.Equal(-1000, demo.Transactions.First(t => t.Tab == 2).ZonAmount);
            Assert.Equal(1000, receiver.Transactions.First(t => t.Tab == 2).ZonAmount);

            // The agency notification's icon opens the same list.
            Player.Run("click " + Popups + "/PopupAgency/BtnClose");
            Assert.False(Commands.Find(Popups + "/PopupAgency").activeSelf);
            Player.Run("click " + Popups + "/AgencyNotification/iconAgency");
            Assert.True(Commands.Find(Popups + "/PopupAgency").activeSelf);
        }

        [Fact]
        public void Agency_SignedOut_TransferShowsMessage_AndAddFriendNeedsALink()
        {
            // No login here, so the agency list is opened from the notification icon.
            StartLobby(inReview: 11);
            Player.Run("click " + Popups + "/AgencyNotification/iconAgency");
            Assert.True(Until(() => Commands.Find(Agency) != null && Commands.Find(Agency).transform.childCount == 2));

            Click(Row(Agency, 0).Find("BtnTransfer"));
            Assert.Equal("/*611284048*/", Get<Text>(Message).text);
            // Transfer while signed out shows only a message and never creates the transfer popup.
            Assert.Null(Commands.Find(Popups + "/PopupTransfer"));

            // Opened records the links the client opens; it is cleared so Single sees only this
            // test's click.
            Application.Opened.Clear();
            Click(Row(Agency, 1).Find("BtnAddFriend"));
            // demo's row opens nothing, while vip's row opens its link.
            Assert.Empty(Application.Opened);
            Click(Row(Agency, 0).Find("BtnAddFriend"));
            Assert.Equal("https://www.facebook.com/vip", Application.Opened.Single());
        }

        [Fact]
        public void Rank_ListsPlayersByWinnings()
        {
            StartLobby();
            Account account = LoginNewAccount();
            // What a player has won in any game ranks it, as a slot win adds it.
            Backend.Server.Bank.Change(account, a => a.Winnings = 1234);

            Player.Run("click " + Lobby + "/ObjFooter/BtnRank");
            string content = Popups + "/PopupRank/ListRank/Viewport/Content";
            // Waits until the new account's row exists; only active rows are counted afterwards.
            Assert.True(Until(() => Commands.Find(content) != null && Commands.Find(content).transform.Cast<Transform>()
                .Any(r => TextOf(r, "TxtNickName") == account.Username)));
            List<Transform> rows = Commands.Find(content).transform.Cast<Transform>().Where(r => r.gameObject.activeSelf).ToList();
            Transform own = rows.Single(r => TextOf(r, "TxtNickName") == account.Username);
            Assert.Equal(Utils.NumberGroup(account.Winnings), TextOf(own, "TxtAmount"));
            // The rank text is the row's one-based position among active rows.
            Assert.Equal((rows.IndexOf(own) + 1).ToString(), TextOf(own, "TxtRank"));
            // Dots are group separators, so "1.234" parses to 1234; the amounts must already be in
            // descending order.
            List<long> amounts = rows.Select(r => long.Parse(TextOf(r, "TxtAmount").Replace(".", ""))).ToList();
            Assert.Equal(amounts.OrderByDescending(a => a), amounts);
        }

        [Fact]
        public void LuckyWheel_SpinLandsOnDrawnPositions_AndListsHistoryAndTop()
        {
            StartLobby();
            // Positions 0 to 7 are labelled "in i" and "out i", so each shown label gives back the
            // drawn position.
            var circle = Enumerable.Range(0, 8).ToDictionary(i => i, i => new LuckyWheelConfig { Pos = i, Description = "in " + i });
            var special = Enumerable.Range(0, 8).ToDictionary(i => i, i => new LuckyWheelConfig { Pos = i, Description = "out " + i });
            GameManager.GameConfig.LuckyWheelCircleConfig = circle;
            GameManager.GameConfig.LuckyWheelSpecialConfig = special;
            Account account = LoginNewAccount();
            // A new account shows 3 turns.
            Assert.True(Until(() => Get<Text>(Lobby + "/ObjContinue/BtnLuckyWheel/TxtTurnSpin").text == "3"));
            System.Random own = Backend.Server.Bank.Random;
            // The bank's own Random is kept so that it can be put back after the spin.
            Backend.Server.Bank.Random = new Rigged(new[] { 7, 4 });

            Player.Run("click " + Lobby + "/ObjContinue/BtnLuckyWheel");
            Assert.True(Until(() => Get<Text>(Wheel + "/TxtTurn").text == "3"));
            Player.Run("click " + Wheel + "/BtnSpin");
            Assert.True(Until(() => Get<Text>(Wheel + "/Result/TxtPrize").text.Length > 0));

            LuckyWheelSpin spin = Backend.Server.LuckyWheelSpins().Single(s => s.Account == account);
            // The result icons are labelled from the positions the backend recorded for this spin.
            Assert.Equal("in " + spin.PositionIn, Get<Text>(Wheel + "/Result/IconCircle/Text").text);
            Assert.Equal("out " + spin.PositionOut, Get<Text>(Wheel + "/Result/Icon/Text").text);
            Assert.Equal(Utils.NumberGroup(spin.TotalPrizeValue), Get<Text>(Wheel + "/Result/TxtPrize").text);
            Assert.True(Until(() => Get<Text>(Wheel + "/TxtTurn").text == "2"));
            Assert.Equal("2", Get<Text>(Lobby + "/ObjContinue/BtnLuckyWheel/TxtTurnSpin").text);
            Backend.Server.Bank.Random = own;
            Assert.Equal(200000, spin.TotalPrizeValue);
            // 200000 on top of the new account's starting Zon reaches 1200000, and the prize is
            // its first transaction.
            Assert.True(Until(() => GameManager.Instance.AccountInfo.ZonBalance == 1200000));
            Assert.Equal(200000, account.Transactions.First().ZonAmount);

            Player.Run("click " + Wheel + "/BtnHistory");
            string history = Wheel + "/LwHistory/Panel/History/Viewport/Content";
            Assert.True(Until(() => Commands.Find(history) != null && Commands.Find(history).transform.childCount == 1));
            Transform row = Row(history, 0);
            Assert.Equal("#" + spin.SpinId, TextOf(row, "Number"));
            // Dates are shown as day/month/year with 24-hour time.
            Assert.Equal(spin.CreatedTime.ToString("dd/MM/yyyy HH:mm:ss"), TextOf(row, "Date"));
            Assert.Equal("in " + spin.PositionIn, TextOf(row, "Group/IconCircle/Text"));
            Assert.Equal("out " + spin.PositionOut, TextOf(row, "Group/Icon/Text"));
            Player.Run("click " + Wheel + "/LwHistory/Panel/Close");
            Assert.False(Commands.Find(Wheel + "/LwHistory/Panel").activeSelf);

            Player.Run("click " + Wheel + "/BtnRank");
            string top = Wheel + "/LwRank/Panel/Rank/Viewport/Content";
            List<LuckyWheelSpin> spins = Backend.Server.LuckyWheelSpins();
            Assert.True(Until(() => Commands.Find(Wheel + "/LwRank/Panel").activeSelf));
            Transform first = Row(top, 0);
            // The first row of the top list is matched to its spin by id and must hold the largest
            // prize of all spins.
            LuckyWheelSpin best = spins.Single(s => "#" + s.SpinId == TextOf(first, "Number"));
            Assert.Equal(spins.Max(s => s.TotalPrizeValue), best.TotalPrizeValue);
            Assert.Equal(best.Account.Username, TextOf(first, "Nickname"));
            Assert.Equal("in " + best.PositionIn, TextOf(first, "Group/IconCircle/Text"));
        }

        [Fact]
        public void LuckyWheel_WithoutTurns_ShowsServerMessage_AndWithoutConfig_NoLabels()
        {
            StartLobby();
            Account account = LoginNewAccount();
            Player.Run("click " + Lobby + "/ObjContinue/BtnLuckyWheel");
            Player.Run("click " + Wheel + "/BtnSpin");
            Assert.True(Until(() => Get<Text>(Wheel + "/Result/TxtPrize").text.Length > 0));
            // The labels' config text is hidden, so the configs are null and give no label.
            Assert.Null(GameManager.GameConfig.LuckyWheelCircleConfig);
            Assert.Equal("", Get<Text>(Wheel + "/Result/IconCircle/Text").text);
            Player.Run("click " + Wheel + "/BtnHistory");
            string history = Wheel + "/LwHistory/Panel/History/Viewport/Content";
            Assert.True(Until(() => Commands.Find(history) != null && Commands.Find(history).transform.childCount == 1));
            Assert.Equal("", TextOf(Row(history, 0), "Group/Icon/Text"));

            // Turns are set to zero on the backend, not on the client, so the refusal must come
            // from the server.
            Backend.Server.Bank.Change(account, a => a.LuckyWheelTurns = 0);
            Player.Run("click " + Wheel + "/BtnSpin");
            Assert.True(Until(() => Commands.Find(Popups + "/PopupMessage").activeSelf && Get<Text>(Message).text == "Bạn đã hết lượt quay."));
            // After the refusal the spin button stays usable, and the account still has only its
            // one earlier spin.
            Assert.True(Get<Button>(Wheel + "/BtnSpin").interactable);
            Assert.Single(Backend.Server.LuckyWheelSpins().Where(s => s.Account == account));
        }

        [Fact]
        public void NotifyHeader_ShowsEachNoticeInTurn_AndMovesItLeft()
        {
            StartLobby();
            var notify = Get<NotifyHeaderManager>("LobbyManager/UIContainer/HeaderController/Notify");
            // The manager at this header path is the shared Instance.
            Assert.Same(notify, NotifyHeaderManager.Instance);
            // A null list adds no notice; only the two below are shown.
            notify.GetNotify(null);
            notify.GetNotify(new List<NotifyModel>
            {
                new NotifyModel { GameID = 101, Message = "demo,1,500000" },
                new NotifyModel { GameID = 1105, Message = "vip" },
            });

            Engine.Step();
            List<Text> shown = Shown(notify);
            // GameID 101 with "demo,1,500000" gives the TAI XIU text with the name and amount, the
            // amount grouped as 500.000.
            Assert.Equal("Chúc Mừng Người Chơi <color=#FCD581>TAI XIU</color> 1\tTrúng Số Tiền Lớn 500.000 phỏm", shown.Single().text);

            Engine.Run(2f);
            // After two seconds the first notice has moved left past x 700 and is still the only
            // one shown.
            Assert.True(shown.Single().transform.localPosition.x < 700f);
            Assert.Single(Shown(notify));
            Engine.Run(2.1f);
            // After 4.1 seconds in all, the second notice appears last, while the first is still
            // shown.
            Assert.Equal("Chúc Mừng Người Chơi <color=#FCD581>XOC DIA</color> vip phỏm", Shown(notify).Last().text);
            Assert.Equal(2, Shown(notify).Count);
        }

        /// <summary>The notices on their way across the header, oldest first.</summary>
        private static List<Text> Shown(NotifyHeaderManager notify)
        {
            // Lists header entries with non-empty text, in hierarchy order.
            return notify.GetComponentsInChildren<NotifyEntry>()
                .Select(e => e.GetComponent<Text>())
                .Where(t => t.text.Length > 0)
                .ToList();
        }
    }
}
