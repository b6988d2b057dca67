using System.Linq;
using GameServer;
using Host;
using Tortanix.Scripts.Connection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class ChatTests : ClientTest
    {
        private const string Chat = Popups + "/PopupChat";

        private ChatHub SignIn()
        {
            StartLobby();
            Login("demo");
            Assert.True(Until(() => GameManager.Instance.GetComponent<ChatHub>() != null && GameManager.Instance.GetComponent<ChatHub>().IsInit));
            return GameManager.Instance.GetComponent<ChatHub>();
        }

        [Fact]
        public void ChatTo_ReachesEveryRegisteredClient()
        {
            SignIn();
            // A second hub registers as another client. The expected content holds the line twice,
            // once for each of the two hubs.
            var other = new GameObject("OtherClient").AddComponent<ChatHub>();
            other.Init();
            Assert.True(Until(() => other.IsInit));
            // Half a second of frames lets the second hub's registration settle before sending.
            Engine.Run(0.5f);

            Player.Run("click LobbyManager/UIContainer/HeaderController/ObjLogin/BtnChat");
            Player.Run("type " + Chat + "/InputChat Xin chao");
            Player.Run("click " + Chat + "/BtnSend");

            // The result of this wait is ignored; the Assert below reports any mismatch against
            // the actual text.
            Until(() => Get<Text>(Chat + "/TxtContent").text == "demo: Xin chao\ndemo: Xin chao");
            Assert.Equal("demo: Xin chao\ndemo: Xin chao", Get<Text>(Chat + "/TxtContent").text);
            Assert.Equal("", Get<InputField>(Chat + "/InputChat").text);
        }

        [Fact]
        public void JoiningARoom_BringsItsHistory_AndOtherRoomsStayOut()
        {
            ChatHub hub = SignIn();
            hub.Init("room-a");
            Assert.True(Until(() => Commands.Find(Chat) != null));
            hub.SendMessage("room-a", "mot");
            Assert.True(Until(() => Get<Text>(Chat + "/TxtContent").text == "demo: mot"));

            hub.Init("room-b");
            // Joining room-b clears the content. "hai" sent to room-a must then stay out, leaving
            // only "demo: ba".
            Assert.True(Until(() => Get<Text>(Chat + "/TxtContent").text == ""));
            hub.SendMessage("room-a", "hai");
            hub.SendMessage("room-b", "ba");
            Assert.True(Until(() => Get<Text>(Chat + "/TxtContent").text == "demo: ba"));
        }

        [Fact]
        public void Notice_ReachesTheHeader()
        {
            SignIn();
            Engine.Run(0.5f);
            var chat = (ChatServerHub)Backend.Server.Hubs.Find("chatHub");

            // The amount 5000000 must appear in the header formatted with dot separators, as
            // 5.000.000.
            chat.Notify(203, "vip", 2, 5000000);

            string notify = "LobbyManager/UIContainer/HeaderController/Notify";
            Assert.True(Until(() => Commands.Find(notify).GetComponentsInChildren<Text>().Any(t => t.text.Contains("Trúng Số Tiền Lớn 5.000.000"))));
        }
    }
}
