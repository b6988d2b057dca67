namespace ObroTor
{
    /// <summary>
    /// One line of the room chat box: a player's message, or a server notice of a win.
    /// </summary>
    public class ChatData
    {
        public string name;
        public string content;
        public bool isPlayer;
        public int rewardMoney;
        public NOTIFICATION_TYPE serverType;
        public CHAT_TYPE chatType;

        public ChatData(string name, string content, bool isPlayer, CHAT_TYPE chatType)
        {
            this.name = name;
            this.content = content;
            this.isPlayer = isPlayer;
            this.chatType = chatType;
        }

        public ChatData(string name, int rewardMoney, NOTIFICATION_TYPE serverType, CHAT_TYPE chatType)
        {
            this.name = name;
            this.rewardMoney = rewardMoney;
            this.serverType = serverType;
            this.chatType = chatType;
        }
    }
}
