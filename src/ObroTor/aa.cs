using System;
using System.Collections.Generic;
using ExitGames.Client.Photon;

namespace ObroTor
{
    /// <summary>
    /// The fishing game's network class, under the obfuscated name its callers use: one Photon
    /// connection to the game server at DomainConfig.TLNUrlConfig. sj() gives the connection,
    /// sj(code, parameters, reliable) sends, sk() disconnects and lnf() tells whether it is
    /// connected. Every reply goes to ReceiveResponse.HandleResponse; a connection lost without
    /// sk() shows the connection error while the game's screen is up.
    /// </summary>
    public class aa : IMyNetwork, IPhotonPeerListener
    {
        private const string ApplicationName = "photon";
        private static aa instance;
        private readonly PhotonPeer peer;
        private string connectString;
        private Action connectCallback;

        private aa()
        {
            peer = new PhotonPeer(this, ConnectionProtocol.WebSocket);
        }

        public static aa sj()
        {
            if (instance == null) instance = new aa();
            return instance;
        }

        public void sj(REQUEST_CODE requestCode, Dictionary<byte, object> parameters, bool reliable)
        {
            SendMsg(requestCode, parameters, reliable);
        }

        public void sk()
        {
            HandleDisconnect();
        }

        public bool lnf()
        {
            return IsConnecting();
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
