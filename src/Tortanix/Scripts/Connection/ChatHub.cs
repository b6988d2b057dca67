/*
 * Connects a SignalR hub for chat, joins a stored channel and a fixed notification channel, and
 * passes incoming server events to the popup and header managers. Init connects with the
 * configured chat hub URL and the connector's auth cookie, then binds the server callbacks. The
 * channel overload stores its id first. The channel is registered at once if the hub is already
 * initialized, or later in InitDone. OnReconnected registers both channels again.
 */
using BestHTTP.SignalR.Hubs;
using BestHTTP.SignalR.Messages;
using System.Collections.Generic;
using UnityEngine;
using Tortanix.Scripts.Models.Common;

namespace Tortanix.Scripts.Connection
{
    public class ChatHub : BHub
    {
        /// <summary>
        /// Channel id registered in InitDone and OnReconnected in addition to any stored chat
        /// channel.
        /// </summary>
        public const string NOTIFY_CHANNELID = "802972a5-8428-d8ba-2047-84221b7d2210";
        /// <summary>
        /// Set only by Init(string) and reread in InitDone and OnReconnected; while null or empty,
        /// only the notification channel is registered.
        /// </summary>
        private string channelId;
        public ChatHub() : base(CONSTANTS.CHAT_HUB)
        {

        }
        public override void Init()
        {
            string url = GameManager.GameConfig.DomainConfig.CHatHubUrl;
            // Repeated calls return here, so callbacks are bound only once.
            if (IsInit) return;
            Init(Name, url, BDontDestroySingleton<GameManager>.Instance.Connector.AuthenCookie, this);
            Reigsters();
        }
        public void Init(string channelId)
        {
            this.channelId = channelId;
            string url = GameManager.GameConfig.DomainConfig.CHatHubUrl;
            // When already initialized, the new channel is registered directly instead of going
            // through Init again.
            if (IsInit)
            {
                RegisterChat(this.channelId);    
                return;
            }
            Init(Name, url, BDontDestroySingleton<GameManager>.Instance.Connector.AuthenCookie, this);
            Reigsters();
        }
        public override void InitDone()
        {
            BDontDestroySingleton<PopupManager>.Instance.HideLoading();
            if(!string.IsNullOrEmpty(channelId))
            {
                RegisterChat(channelId);
            }
            RegisterChat(NOTIFY_CHANNELID);
        }
        public override void OnReconnected()
        {
            RegisterChat(NOTIFY_CHANNELID);
            if (!string.IsNullOrEmpty(channelId))
            {
                RegisterChat(channelId);
            }
        }

        void Reigsters()
        {
            // Maps server method names to handlers; each name must match the string the server
            // invokes.
            string onNewMsgCallback = "NewMessage";
            On<ChatMessage>(onNewMsgCallback, OnMessageHandler);

            string onErrCallback = "UserBlockCallback";
            On<string, int>(onErrCallback, OnUserBlockHandler);

            string onGetNotify = "GetNotify";
            On<List<NotifyModel>>(onGetNotify, OnNotifyHandler);

            string onNewUserJoin = "NotifyRoomNewUser";
            On<List<ChatMessage>, string>(onNewUserJoin, OnNewUserJoinHandler);

            string roomUserDisconnect = "NotifyRoomUser_Disconnect";
            On<object>(roomUserDisconnect, OnUserLeaveRoomHandler);

            string onRegisterHandler = "RegisterChatCallback";
            On<object>(onRegisterHandler, OnRegisterChatHandler);

            string onUnRegisterHandler = "UnRegisterChatCallback";
            On<object>(onUnRegisterHandler, OnUnRegisterChatHandler);
        }
        public void RegisterChat(string channelId)
        {
            // The empty callback ignores the call's result.
            Call("RegisterChat", (hub, originalMessage, result) => { }, new object[] { channelId });
        }
        public void UnregisterChat(string channelId)
        {
            // Skips empty ids and hubs not yet initialized.
            if (!string.IsNullOrEmpty(channelId) && IsInit)
            {
                Call("UnRegisterChat", OnCallFail, new object[] { channelId });
            }
        }
        public void SendMessage(string userdId, string message)
        {
            Call("ChatTo", OnCallSuccess, new object[] { userdId, message });
        }

        void OnMessageHandler(ChatMessage chatMsg)
        {
            Debug.Log(chatMsg);
            BDontDestroySingleton<PopupManager>.Instance.PopupChat.AddInputMessage(chatMsg);
        }
        /// <summary>
        /// Only logs; the error text and seconds value are unused.
        /// </summary>
        void OnUserBlockHandler(string err,int second)
        {
            Debug.Log("OnUserBlockHandler");
        }
        void OnNotifyHandler(List<NotifyModel> notifyModels)
        {
            // Notifications are dropped when no NotifyHeaderManager instance exists.
            if (NotifyHeaderManager.Instance != null)
                NotifyHeaderManager.Instance.GetNotify(notifyModels);
        }
        void OnNewUserJoinHandler(List<ChatMessage> messages, string channelId)
        {
            // Passes the message list and channel id to the chat popup.
            BDontDestroySingleton<PopupManager>.Instance.PopupChat.StartInputMessage(messages, channelId);
        }
        /// <summary>
        /// Bound to a server event, but its payload is ignored.
        /// </summary>
        void OnUserLeaveRoomHandler(object msg)
        {
        }
        void OnRegisterChatHandler(object msg)
        {
        }
        void OnUnRegisterChatHandler(object msg)
        {
        }

        /// <summary>
        /// Result callback for UnRegisterChat; it does nothing.
        /// </summary>
        void OnCallFail(Hub hub, ClientMessage originalMessage, ResultMessage result)
        {
        }

        /// <summary>
        /// Result callback for ChatTo; the reply is ignored.
        /// </summary>
        void OnCallSuccess(Hub hub, ClientMessage originalMessage, ResultMessage result)
        {

        }
    }   
}
