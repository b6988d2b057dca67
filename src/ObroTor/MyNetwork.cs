using System;
using System.Collections.Generic;
using ExitGames.Client.Photon;

namespace ObroTor
{
    /// <summary>
    /// The fishing game's network class: one Photon connection to the game server at
    /// DomainConfig.TLNUrlConfig, shared through Instance. Every reply goes to
    /// ReceiveResponse.HandleResponse; a connection lost without HandleDisconnect shows the
    /// connection error while the game's screen is up.
    /// </summary>
    public class MyNetwork : IMyNetwork, IPhotonPeerListener
    {
        private const string ApplicationName = "photon";
        private static MyNetwork instance;
        private readonly PhotonPeer peer;
        private string connectString;
        private Action connectCallback;

        private MyNetwork()
        {
            peer = new PhotonPeer(this, ConnectionProtocol.WebSocket);
        }

        public static MyNetwork Instance
        {
            get
            {
                if (instance == null) instance = new MyNetwork();
                return instance;
            }
        }

        /// <summary>
        /// Opens a new connection, closing one still open; the connect callback runs once it is up.
        /// Unless ChangeConnectString gave another, the address is TLNUrlConfig's, over ws.
        /// </summary>
        public void HandleConnect()
        {
            string url = GameManager.GameConfig.DomainConfig.TLNUrlConfig;
            peer.Disconnect();
            peer.Connect(connectString ?? "ws" + url.Substring(url.IndexOf(':')), ApplicationName);
        }

        public void HandleDisconnect()
        {
            peer.Disconnect();
        }

        public void SendMsg(REQUEST_CODE requestCode, Dictionary<byte, object> parameters, bool reliable = false)
        {
            peer.OpCustom((byte)requestCode, parameters, reliable);
        }

        public void SetConnectCallback(Action callback)
        {
            connectCallback = callback;
        }

        public bool IsConnecting()
        {
            return peer.PeerState == PeerStateValue.Connected;
        }

        public void ChangeConnectString(string connectString)
        {
            this.connectString = connectString;
        }

        public void OnOperationResponse(OperationResponse operationResponse)
        {
            ReceiveResponse.Instance.HandleResponse(operationResponse);
        }

        public void OnStatusChanged(StatusCode statusCode)
        {
            if (statusCode == StatusCode.Connect)
            {
                if (connectCallback != null) connectCallback();
            }
            else
            {
                // Reported only while the game's screen is up; after leaving the game nothing shows.
                UIManager ui = UnityEngine.Object.FindObjectOfType<UIManager>();
                if (ui != null) ui.ShowConnectionError();
            }
        }
    }
}
