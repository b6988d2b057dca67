using UnityEngine;
using UnityEngine.UI;

namespace Tortanix.Scripts.Manager.Games.VQZ
{
    /// <summary>
    /// The reels with their paylines over the room's background, and the labels beside them: free
    /// tickets left, and the trial marker with the trial balance.
    /// </summary>
    public class NormalView : VQZBehaviour
    {
        public SpinView SpinView;
        public DrawLine DrawLine;

        private Image _bgRoom;
        private GameObject _freeTicket;
        private Text _freeTicketText;
        private GameObject _trialMode;
        private Text _trialBalanceText;

        private void Awake()
        {
            _bgRoom = transform.Find("BgRoom").GetComponent<Image>();
            _freeTicket = transform.Find("FreeTicket").gameObject;
            _freeTicketText = _freeTicket.transform.Find("Text").GetComponent<Text>();
            _trialMode = transform.Find("TrialMode").gameObject;
            _trialBalanceText = _trialMode.transform.Find("Balance").GetComponent<Text>();
            _freeTicket.SetActive(false);
            _trialMode.SetActive(false);
        }

        /// <summary>
        /// Each room (1 to 3) has its own background.
        /// </summary>
        public void ShowBgRoom(int roomId)
        {
            _bgRoom.sprite = Resources.Load<Sprite>("VQZ/BgRoom" + roomId);
            _bgRoom.gameObject.SetActive(true);
        }

        /// <summary>
        /// The ticket label shows only while tickets are left.
        /// </summary>
        public void ShowFreeTicket(int tickets)
        {
            _freeTicket.SetActive(tickets > 0);
            _freeTicketText.text = tickets.ToString();
        }

        public void ShowTrialMode(bool isTrial)
        {
            _trialMode.SetActive(isTrial);
        }

        public void UpdateTrialBalance(long balance)
        {
            _trialBalanceText.text = Utils.NumberGroup(balance);
        }

        public void ShowLine(int lineId)
        {
            DrawLine.ShowLine(lineId);
        }

        public void StopShowLineWin()
        {
            DrawLine.HideAllLine();
        }
    }
}
