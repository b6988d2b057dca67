using System.Collections.Generic;
using ExitGames.Client.Photon;
using Newtonsoft.Json;

namespace ObroTor
{
    /// <summary>
    /// Routes the replies of the room lobby: the room list of the normal game and the invitations
    /// to a room. One instance per process, created on first access to Instance.
    /// </summary>
    public class OutGameLogicManager
    {
        private static OutGameLogicManager instance;

        private OutGameLogicManager()
        {
        }

        public static OutGameLogicManager Instance
        {
            get
            {
                if (instance == null) instance = new OutGameLogicManager();
                return instance;
            }
        }

        /// <summary>
        /// Key 200 carries the response code; any code not listed here is dropped.
        /// </summary>
        public void OutGameHandleResponse(OperationResponse _response)
        {
            var _responseCode = (RESPONSE_CODE)_response[200];
            if (_responseCode == RESPONSE_CODE.MST_SERVER_JOIN_NORMAL_GAME)
            {
                HandleJoinNormalGame(_response);
            }
            else if (_responseCode == RESPONSE_CODE.MST_SERVER_INVITE_JOIN_ROOM_REQUEST)
            {
                HandleInviteJoinRoom(_response);
            }
        }

        /// <summary>
        /// Key 1 holds the rooms of the normal game, one RoomProperties JSON each.
        /// </summary>
        private void HandleJoinNormalGame(OperationResponse _response)
        {
            string[] _roomsData = (string[])_response[1];
            RoomProperties[] _rooms = new RoomProperties[_roomsData.Length];
            for (int i = 0; i < _roomsData.Length; i++)
            {
                _rooms[i] = JsonConvert.DeserializeObject<RoomProperties>(_roomsData[i]);
            }
            Singleton<UIManager>.Instance.LobbyPanel.ShowRooms(_rooms);
        }

        /// <summary>
        /// Key 1 is the name of the player who invites, key 2 the room; yes joins it.
        /// </summary>
        private void HandleInviteJoinRoom(OperationResponse _response)
        {
            string _inviter = (string)_response[1];
            long _roomId = (long)_response[2];
            Singleton<UIManager>.Instance.PopupPanel.ShowConfirmPopup(_inviter + " " + MyLocalization.GetText("invite_join_room"),
                () => SendRequest.MST_Client_JoinRoom(new Dictionary<byte, object> { { 1, _roomId } }));
        }
    }
}
