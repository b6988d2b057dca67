/*
 * Static wrappers, one per client request code, each passing a caller-built parameter dictionary
 * to MyNetwork.Instance.SendMsg with false as the third argument. The wrappers add no keys, so the
 * caller owns every parameter. Some write a debug line before sending and some after.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using FacebookPNG;

namespace ObroTor
{
    public class SendRequest
    {
        public static void MST_Client_Login(Dictionary<byte, object> val)
        {
            AppUtils.DebugLog(StringDecryptor.Decrypt(611304533));
            // Login is logged before the message is sent.
            MyNetwork.Instance.SendMsg(REQUEST_CODE.MST_CLIENT_LOGIN, val, false);
        }

        public static void MST_Client_JoinRoom(Dictionary<byte, object> val)
        {
            AppUtils.DebugLog(StringDecryptor.Decrypt(611304514));
            MyNetwork.Instance.SendMsg(REQUEST_CODE.MST_CLIENT_JOIN_ROOM, val, false);
        }

        public static void MST_Client_Shot(Dictionary<byte, object> val)
        {
            // Shot, headshot, ping, jackpot, join-normal-game, viewer, chat, electric and
            // double-fish requests are sent without logging.
            MyNetwork.Instance.SendMsg(REQUEST_CODE.MST_CLIENT_SHOOTING_INFO, val, false);
        }

        public static void MST_Client_Fish_Headshot(Dictionary<byte, object> val)
        {
            MyNetwork.Instance.SendMsg(REQUEST_CODE.MST_CLIENT_FISH_HEAD_SHOOT, val, false);
        }

        /// <summary>
        /// Takes no parameters and sends an empty dictionary.
        /// </summary>
        public static void MST_Client_Leave_Room()
        {
            AppUtils.DebugLog(StringDecryptor.Decrypt(611304612));
            Dictionary<byte, object> val = new Dictionary<byte, object>();
            MyNetwork.Instance.SendMsg(REQUEST_CODE.MST_CLIENT_LEAVE_ROOM, val, false);
        }

        public static void MST_Client_Change_Type_Gun(Dictionary<byte, object> val)
        {
            AppUtils.DebugLog(StringDecryptor.Decrypt(611304589));
            MyNetwork.Instance.SendMsg(REQUEST_CODE.MST_CLIENT_CHANGE_TYPE_GUN, val, false);
        }

        public static void MST_Client_Ping(Dictionary<byte, object> val)
        {
            MyNetwork.Instance.SendMsg(REQUEST_CODE.MST_CLIENT_PING, val, false);
        }

        public static void MST_Client_Reconnect(Dictionary<byte, object> val)
        {
            AppUtils.DebugLog(StringDecryptor.Decrypt(611304695));
            MyNetwork.Instance.SendMsg(REQUEST_CODE.MST_CLIENT_RECONNECT, val, false);
        }

        /// <summary>
        /// Despite its name, this sends MST_CLIENT_UPDATE_INFO.
        /// </summary>
        public static void MST_Client_Update_Info_Reconnect(Dictionary<byte, object> val)
        {
            AppUtils.DebugLog(StringDecryptor.Decrypt(611304664));
            MyNetwork.Instance.SendMsg(REQUEST_CODE.MST_CLIENT_UPDATE_INFO, val, false);
        }

        public static void MST_Clinet_Quit_Game(Dictionary<byte, object> val)
        {
            AppUtils.DebugLog(StringDecryptor.Decrypt(611304753));
            MyNetwork.Instance.SendMsg(REQUEST_CODE.MST_CLIENT_QUIT_GAME, val, false);
        }

        public static void MST_Client_Shooting_Jackpot(Dictionary<byte, object> val)
        {
            MyNetwork.Instance.SendMsg(REQUEST_CODE.MST_CLIENT_SHOOTING_JACKPOT, val, false);
        }

        public static void MST_Client_Join_Normal_Game(Dictionary<byte, object> val)
        {
            MyNetwork.Instance.SendMsg(REQUEST_CODE.MST_CLIENT_JOIN_NORMAL_GAME, val, false);
        }

        public static void MST_Client_Viewer_Join_Board(Dictionary<byte, object> val)
        {
            MyNetwork.Instance.SendMsg(REQUEST_CODE.MST_CLIENT_VIEWER_JOINBOARD_REQUEST, val, false);
        }

        public static void MST_Client_Fast_Join_Board(Dictionary<byte, object> val)
        {
            // The log follows the send, so it appears only if SendMsg returns without throwing;
            // the target-item, double-money and exchange wrappers below share this order.
            MyNetwork.Instance.SendMsg(REQUEST_CODE.MST_CLIENT_FAST_JOIN_ROOM, val, false);
            AppUtils.DebugLog(StringDecryptor.Decrypt(611304730));
        }

        public static void MST_Client_Chat_In_Room(Dictionary<byte, object> val)
        {
            MyNetwork.Instance.SendMsg(REQUEST_CODE.MST_CLIENT_CHAT_IN_ROOM, val, false);
        }

        public static void MST_Client_Shooting_Electric_Fish(Dictionary<byte, object> val)
        {
            MyNetwork.Instance.SendMsg(REQUEST_CODE.MST_CLIENT_SHOOTING_ELECTRIC_FISH, val, false);
        }

        public static void MST_Client_Request_Use_Target_Item(Dictionary<byte, object> val)
        {
            MyNetwork.Instance.SendMsg(REQUEST_CODE.MST_CLIENT_REQUEST_USE_TARGET_ITEM, val, false);
            AppUtils.DebugLog(StringDecryptor.Decrypt(611304826));
        }

        public static void MST_Client_Request_Shooting_Double_Fish(Dictionary<byte, object> val)
        {
            MyNetwork.Instance.SendMsg(REQUEST_CODE.MST_CLIENT_SHOOTING_DOUBLE_FISH, val, false);
        }

        /// <summary>
        /// The popup request and the double-money request below use separate request codes.
        /// </summary>
        public static void MST_Client_Request_Double_Money_Popup(Dictionary<byte, object> val)
        {
            MyNetwork.Instance.SendMsg(REQUEST_CODE.MST_CLIENT_REQUEST_DOUBLE_MONEY_POPUP, val, false);
            AppUtils.DebugLog(StringDecryptor.Decrypt(611304781));
        }

        public static void MST_Client_Request_Double_Money(Dictionary<byte, object> val)
        {
            MyNetwork.Instance.SendMsg(REQUEST_CODE.MST_CLIENT_REQUEST_DOUBLE_MONEY, val, false);
            AppUtils.DebugLog(StringDecryptor.Decrypt(611304865));
        }

        /// <summary>
        /// Exchange results come back as the MST_SERVER_RESPONSE_EXCHANGE codes that
        /// ReceiveResponse routes to TogetherLogicManager.
        /// </summary>
        public static void MST_Client_Exchange_Gem_To_Rik(Dictionary<byte, object> val)
        {
            MyNetwork.Instance.SendMsg(REQUEST_CODE.MST_CLIENT_EXCHANGE_GEM_TO_RIK, val, false);
            AppUtils.DebugLog(StringDecryptor.Decrypt(611304959));
        }

        public static void MST_Client_Exchange_Rik_To_Gem(Dictionary<byte, object> val)
        {
            MyNetwork.Instance.SendMsg(REQUEST_CODE.MST_CLIENT_EXCHANGE_RIK_TO_GEM, val, false);
            AppUtils.DebugLog(StringDecryptor.Decrypt(611304922));
        }
    }
}
