using ExitGames.Client.Photon;
using Newtonsoft.Json;

namespace ObroTor
{
    /// <summary>
    /// Routes the replies that hold in the lobby and in game alike: the login, the server's
    /// commands and questions, and the exchanges between rik and gem. One instance per process,
    /// created on first access to Instance.
    /// </summary>
    public class TogetherLogicManager
    {
        private static TogetherLogicManager instance;

        private TogetherLogicManager()
        {
        }

        public static TogetherLogicManager Instance
        {
            get
            {
                if (instance == null) instance = new TogetherLogicManager();
                return instance;
            }
        }

        /// <summary>
        /// Key 200 carries the response code; any code not listed here is dropped.
        /// </summary>
        public void TogetherHandleResponse(OperationResponse _response)
        {
            var _responseCode = (RESPONSE_CODE)_response[200];
            if (_responseCode == RESPONSE_CODE.MST_SERVER_LOGIN)
            {
                HandleLogin(_response);
            }
            else if (_responseCode == RESPONSE_CODE.MST_SERVER_COMMANDING)
            {
                HandleCommanding(_response);
            }
            else if (_responseCode == RESPONSE_CODE.MST_SERVER_CONFIRM_MESSAGE)
            {
                HandleConfirmMessage(_response);
            }
            else if (_responseCode == RESPONSE_CODE.MST_SERVER_RESPONSE_EXCHANGE_RIK_TO_GEM)
            {
                HandleExchange(_response, true);
            }
            else if (_responseCode == RESPONSE_CODE.MST_SERVER_RESPONSE_EXCHANGE_GEM_TO_RIK)
            {
                HandleExchange(_response, false);
            }
        }

        /// <summary>
        /// Key 1 is 0 for a login accepted, with the account at key 2; otherwise it is the
        /// MESSAGE_SERVER_LOGIC_CODE of the refusal, which goes to InGameLogicManager's login
        /// failure and then to a message that leaves the game when closed.
        /// </summary>
        private void HandleLogin(OperationResponse _response)
        {
            int _result = (int)_response[1];
            if (_result != 0)
            {
                InGameLogicManager.Instance.InGameHandleResponse(_response);
                string _text = MyLocalization.GetText(ServerMessageAdapter.GetMessageFromServer(_result, MESSAGE_TYPE.MESSAGE_SERVER_LOGIC));
                Singleton<UIManager>.Instance.PopupPanel.ShowCommandPopup(_text, COMMAND_SERVER.LOGIN_ERROR, POPUP_LEVEL_PRIORITY.LEVEL_5);
                return;
            }
            ClientAccountModel _account = JsonConvert.DeserializeObject<ClientAccountModel>((string)_response[2]);
            ObroTorMainPlayerInfo.Instance.Setup(_account);
            Singleton<UIManager>.Instance.PopupPanel.HideLoading();
            Singleton<ScreenManager>.Instance.ShowScreen(SCREEN_CODE.LOBBY);
        }

        /// <summary>
        /// A message by its code (key 1) and kind (key 2, MESSAGE_TYPE), with the command (key 3)
        /// that closing it runs.
        /// </summary>
        private void HandleCommanding(OperationResponse _response)
        {
            int _messageCode = (int)_response[1];
            var _messageType = (MESSAGE_TYPE)(int)_response[2];
            var _command = (COMMAND_SERVER)(int)_response[3];
            string _text = MyLocalization.GetText(ServerMessageAdapter.GetMessageFromServer(_messageCode, _messageType));
            Singleton<UIManager>.Instance.PopupPanel.ShowCommandPopup(_text, _command, POPUP_LEVEL_PRIORITY.LEVEL_1);
        }

        /// <summary>
        /// A question (key 1, CONFIRM_MESSAGE); when it says the money is short, yes opens the
        /// shop on the matching tab.
        /// </summary>
        private void HandleConfirmMessage(OperationResponse _response)
        {
            var _message = (CONFIRM_MESSAGE)(int)_response[1];
            UnityEngine.Events.UnityAction _onYes = null;
            if (_message == CONFIRM_MESSAGE.NOT_ENOUGHT_TO_EXCHANGE_GEM)
            {
                _onYes = () => Singleton<UIManager>.Instance.PopupPanel.ShowShopPopup(SHOP_STATE.CHANGE_GEM);
            }
            else if (_message == CONFIRM_MESSAGE.NOT_ENOUGHT_TO_EXCHANGE_RIK)
            {
                _onYes = () => Singleton<UIManager>.Instance.PopupPanel.ShowShopPopup(SHOP_STATE.CHANGE_RIK);
            }
            Singleton<UIManager>.Instance.PopupPanel.ShowConfirmPopup(MyLocalization.GetText(_message.ToString()), _onYes);
        }

        /// <summary>
        /// Key 1 is the rik balance after the exchange and key 2 the gem balance. In game the
        /// rik-to-gem reply goes on to InGameLogicManager, which sets the player's balance at the
        /// table; elsewhere the lobby shows the new balances.
        /// </summary>
        private void HandleExchange(OperationResponse _response, bool _rikToGem)
        {
            long _rikMoney = (long)_response[1];
            long _gemMoney = (long)_response[2];
            ObroTorMainPlayerInfo.Instance.OutGameBalance = _rikMoney;
            BDontDestroySingleton<GameManager>.Instance.AccountInfo.ZonBalance = _rikMoney;
            ObroTorMainPlayerInfo.Instance.SetupMoney(_gemMoney);
            if (_rikToGem && Singleton<ScreenManager>.Instance.currentScreen == SCREEN_CODE.INGAME)
            {
                InGameLogicManager.Instance.InGameHandleResponse(_response);
                return;
            }
            BSingleton<AudioManager>.Instance.PlaySuccessSound();
            Singleton<UIManager>.Instance.PopupPanel.HideLoading();
            Singleton<UIManager>.Instance.PopupPanel.ShowCommandPopup(MyLocalization.GetText("request_success"), COMMAND_SERVER.SHOW_MARK, POPUP_LEVEL_PRIORITY.NONE);
            Singleton<UIManager>.Instance.LobbyPanel.UpdateInfo();
        }
    }
}
