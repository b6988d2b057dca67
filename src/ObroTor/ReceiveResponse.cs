/*
 * Routes each incoming Photon OperationResponse to one of three handlers: TogetherLogicManager,
 * InGameLogicManager or OutGameLogicManager. The choice depends on the value stored under
 * parameter key 200, read as a RESPONSE_CODE. Most branches first write a debug log line built
 * from StringDecryptor.Decrypt and then pass the whole response on unchanged, so each handler
 * reads its own parameters. A code that matches no branch falls out of the chain with no log and
 * no handler call.
 */
using ExitGames.Client.Photon;
namespace ObroTor
{
    internal sealed class ReceiveResponse : Singleton<ReceiveResponse>
    {
        public void HandleResponse(OperationResponse response)
        {
            // The boxed value under key 200 must have the enum's underlying type, or this unboxing
            // cast throws before any branch runs.
            var responseCode = (RESPONSE_CODE)response[200];
            // Login and commanding responses go to the shared TogetherLogicManager, not to the
            // in-game handler.
            if (responseCode == RESPONSE_CODE.MST_SERVER_LOGIN)
            {
                AppUtils.DebugLog(StringDecryptor.Decrypt(611311503));
                TogetherLogicManager.Instance.TogetherHandleResponse(response);
            }
            else if (responseCode == RESPONSE_CODE.MST_SERVER_COMMANDING)
            {
                AppUtils.DebugLog(StringDecryptor.Decrypt(611311491));
                TogetherLogicManager.Instance.TogetherHandleResponse(response);
            }
            else if (responseCode == RESPONSE_CODE.MST_SERVER_JOINROOM)
            {
                // Room membership events (join, leave, another player exiting or joining a board)
                // all go to the in-game handler.
                AppUtils.DebugLog(StringDecryptor.Decrypt(611311573));
                InGameLogicManager.Instance.InGameHandleResponse(response);
            }
            else if (responseCode == RESPONSE_CODE.MST_SERVER_LEAVEROOM)
            {
                AppUtils.DebugLog(StringDecryptor.Decrypt(611309631));
                InGameLogicManager.Instance.InGameHandleResponse(response);
            }
            else if (responseCode == RESPONSE_CODE.MST_SERVER_OTHERPLAYER_EXIT)
            {
                AppUtils.DebugLog(StringDecryptor.Decrypt(611309600));
                InGameLogicManager.Instance.InGameHandleResponse(response);
            }
            else if (responseCode == RESPONSE_CODE.MST_SERVER_OTHERPLAYER_JOINBOARD)
            {
                AppUtils.DebugLog(StringDecryptor.Decrypt(611309572));
                InGameLogicManager.Instance.InGameHandleResponse(response);
            }
            else if (responseCode == RESPONSE_CODE.MST_SERVER_CREATE_FISH)
            {
                AppUtils.DebugLog(StringDecryptor.Decrypt(611309661));
                InGameLogicManager.Instance.InGameHandleResponse(response);
            }
            else if (responseCode == RESPONSE_CODE.MST_SERVER_SHOOTING_INFO)
            {
                // Shooting info, fish headshot, ping, not-find-fish, chat and double-fish headshot
                // go to the in-game handler with no debug log.
                InGameLogicManager.Instance.InGameHandleResponse(response);
            }
            else if (responseCode == RESPONSE_CODE.MST_SERVER_FISH_HEAD_SHOOT)
            {
                InGameLogicManager.Instance.InGameHandleResponse(response);
            }
            else if (responseCode == RESPONSE_CODE.MST_SERVER_CHANGE_TYPE_GUN)
            {
                AppUtils.DebugLog(StringDecryptor.Decrypt(611309632));
                InGameLogicManager.Instance.InGameHandleResponse(response);
            }
            else if (responseCode == RESPONSE_CODE.MST_SERVER_PING)
            {
                InGameLogicManager.Instance.InGameHandleResponse(response);
            }
            else if (responseCode == RESPONSE_CODE.MST_SERVER_UPDATE_INFO)
            {
                AppUtils.DebugLog(StringDecryptor.Decrypt(611309731));
                InGameLogicManager.Instance.InGameHandleResponse(response);
            }
            else if (responseCode == RESPONSE_CODE.MST_SERVER_CLEAR_FISH)
            {
                AppUtils.DebugLog(StringDecryptor.Decrypt(611309702));
                InGameLogicManager.Instance.InGameHandleResponse(response);
            }
            else if (responseCode == RESPONSE_CODE.MST_SERVER_NOTIFICATION_MESSAGE)
            {
                AppUtils.DebugLog(StringDecryptor.Decrypt(611309802));
                InGameLogicManager.Instance.InGameHandleResponse(response);
            }
            else if (responseCode == RESPONSE_CODE.MST_SERVER_CONFIRM_MESSAGE)
            {
                // Confirm message sits among in-game codes but is routed to TogetherLogicManager;
                // moving it into another branch would change which manager sees it.
                AppUtils.DebugLog(StringDecryptor.Decrypt(611309760));
                TogetherLogicManager.Instance.TogetherHandleResponse(response);
            }
            else if (responseCode == RESPONSE_CODE.MST_SERVER_NOT_FIND_FISH)
            {
                InGameLogicManager.Instance.InGameHandleResponse(response);
            }
            else if (responseCode == RESPONSE_CODE.MST_SERVER_TAKE_JACKPOT)
            {
                AppUtils.DebugLog(StringDecryptor.Decrypt(611309859));
                InGameLogicManager.Instance.InGameHandleResponse(response);
            }
            else if (responseCode == RESPONSE_CODE.MST_SERVER_JOIN_NORMAL_GAME)
            {
                // Joining a normal game goes to OutGameLogicManager, as does the invite-to-room
                // request further down.
                AppUtils.DebugLog(StringDecryptor.Decrypt(611309825));
                OutGameLogicManager.Instance.OutGameHandleResponse(response);
            }
            else if (responseCode == RESPONSE_CODE.MST_SERVER_RESPONSE_EXCHANGE_GEM_TO_RIK)
            {
                // Both gem/rik exchange results are routed to TogetherLogicManager.
                AppUtils.DebugLog(StringDecryptor.Decrypt(611309923));
                TogetherLogicManager.Instance.TogetherHandleResponse(response);
            }
            else if (responseCode == RESPONSE_CODE.MST_SERVER_RESPONSE_EXCHANGE_RIK_TO_GEM)
            {
                AppUtils.DebugLog(StringDecryptor.Decrypt(611310001));
                TogetherLogicManager.Instance.TogetherHandleResponse(response);
            }
            else if (responseCode == RESPONSE_CODE.MST_SERVER_NOT_ENOUGHT_MONEY_TO_SHOOTING)
            {
                // A refused shot for lack of money is treated as an in-game event.
                AppUtils.DebugLog(StringDecryptor.Decrypt(611309959));
                InGameLogicManager.Instance.InGameHandleResponse(response);
            }
            else if (responseCode == RESPONSE_CODE.MST_SERVER_CLEAR_JACKPOT)
            {
                AppUtils.DebugLog(StringDecryptor.Decrypt(611310036));
                InGameLogicManager.Instance.InGameHandleResponse(response);
            }
            else if (responseCode == RESPONSE_CODE.MST_SERVER_CHAT_IN_ROOM)
            {
                InGameLogicManager.Instance.InGameHandleResponse(response);
            }
            else if (responseCode == RESPONSE_CODE.MST_SERVER_INVITE_JOIN_ROOM_REQUEST)
            {
                AppUtils.DebugLog(StringDecryptor.Decrypt(611310133));
                OutGameLogicManager.Instance.OutGameHandleResponse(response);
            }
            else if (responseCode == RESPONSE_CODE.MST_SERVER_CREATE_JACKPOT_FISH)
            {
                AppUtils.DebugLog(StringDecryptor.Decrypt(611310095));
                InGameLogicManager.Instance.InGameHandleResponse(response);
            }
            else if (responseCode == RESPONSE_CODE.MST_SERVER_ELECTRIC_FISH_HEAD_SHOOT)
            {
                // Electric-fish headshots are logged, unlike plain and double-fish headshots.
                AppUtils.DebugLog(StringDecryptor.Decrypt(611310146));
                InGameLogicManager.Instance.InGameHandleResponse(response);
            }
            else if (responseCode == RESPONSE_CODE.MST_SERVER_GIFT_ITEM)
            {
                AppUtils.DebugLog(StringDecryptor.Decrypt(611310218));
                InGameLogicManager.Instance.InGameHandleResponse(response);
            }
            else if (responseCode == RESPONSE_CODE.MST_SERVER_CHOOSE_TARGET_ITEM)
            {
                AppUtils.DebugLog(StringDecryptor.Decrypt(611310301));
                InGameLogicManager.Instance.InGameHandleResponse(response);
            }
            else if (responseCode == RESPONSE_CODE.MST_SERVER_END_TURN_TARGET_ITEM)
            {
                AppUtils.DebugLog(StringDecryptor.Decrypt(611310383));
                InGameLogicManager.Instance.InGameHandleResponse(response);
            }
            else if (responseCode == RESPONSE_CODE.MST_SERVER_CREATE_DOUBLE_FISH)
            {
                AppUtils.DebugLog(StringDecryptor.Decrypt(611310459));
                InGameLogicManager.Instance.InGameHandleResponse(response);
            }
            else if (responseCode == RESPONSE_CODE.MST_SERVER_CLEAR_DOUBLE_FISH)
            {
                AppUtils.DebugLog(StringDecryptor.Decrypt(611310405));
                InGameLogicManager.Instance.InGameHandleResponse(response);
            }
            else if (responseCode == RESPONSE_CODE.MST_SERVER_DOUBLE_FISH_HEAD_SHOOT)
            {
                InGameLogicManager.Instance.InGameHandleResponse(response);
            }
            else if (responseCode == RESPONSE_CODE.MST_SERVER_RESPONSE_DOUBLE_MONEY)
            {
                AppUtils.DebugLog(StringDecryptor.Decrypt(611310484));
                InGameLogicManager.Instance.InGameHandleResponse(response);
            }
            else if (responseCode == RESPONSE_CODE.MST_SERVER_CAN_GAMBLING_DOUBLE_MONEY)
            {
                AppUtils.DebugLog(StringDecryptor.Decrypt(611310563));
                InGameLogicManager.Instance.InGameHandleResponse(response);
            }
            else if (responseCode == RESPONSE_CODE.MST_SERVER_RESPONSE_REWARD_DOUBLE_MONEY)
            {
                // Last branch in the chain; a RESPONSE_CODE not listed above gets no log and
                // reaches no handler.
                AppUtils.DebugLog(StringDecryptor.Decrypt(611304500));
                InGameLogicManager.Instance.InGameHandleResponse(response);
            }
        }
    }
}
