// Stand-in game backend: the chat hub. Clients register to channels; a message sent to a
// channel goes to everyone registered there, and each channel keeps its last messages, which a
// newcomer receives. The notice channel carries the notices of big wins instead.
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    [HubName("chatHub")]
    public class ChatServerHub : ServerHub
    {
        public const string NoticeChannel = "802972a5-8428-d8ba-2047-84221b7d2210";
        public const int HistoryLength = 20;

        private readonly Dictionary<string, List<object>> history = new Dictionary<string, List<object>>();
        private readonly List<object> notices = new List<object>();

        public bool RegisterChat(HubCall call, string channelId)
        {
            AddToGroup(call.ConnectionId, channelId);
            if (channelId == NoticeChannel)
            {
                lock (notices) SendTo(call.ConnectionId, "GetNotify", notices.ToList());
            }
            else
            {
                SendTo(call.ConnectionId, "NotifyRoomNewUser", History(channelId), channelId);
            }
            return true;
        }

        public bool UnRegisterChat(HubCall call, string channelId)
        {
            RemoveFromGroup(call.ConnectionId, channelId);
            return true;
        }

        /// <summary>Sends a message to a channel that the caller has registered to.</summary>
        public bool ChatTo(HubCall call, string channelId, string message)
        {
            if (call.Account == null || string.IsNullOrWhiteSpace(message) || !GroupMembers(channelId).Contains(call.ConnectionId)) return false;
            var chat = new { i = channelId, a = call.Account.AccountID, n = call.Account.Username, c = message, v = 0 };
            List<object> list = History(channelId);
            lock (list)
            {
                list.Add(chat);
                if (list.Count > HistoryLength) list.RemoveAt(0);
            }
            SendToGroup(channelId, "NewMessage", chat);
            return true;
        }

        /// <summary>Records a big win and sends it to the notice channel, as "player,room,money".</summary>
        public void Notify(int gameId, string player, int room, long money)
        {
            var notice = new { Type = 1, GameID = gameId, Message = player + "," + room + "," + money };
            lock (notices)
            {
                notices.Add(notice);
                if (notices.Count > HistoryLength) notices.RemoveAt(0);
            }
            SendToGroup(NoticeChannel, "GetNotify", new List<object> { notice });
        }

        private List<object> History(string channelId)
        {
            lock (history)
            {
                if (!history.TryGetValue(channelId, out List<object> list)) history[channelId] = list = new List<object>();
                return list;
            }
        }
    }
}
