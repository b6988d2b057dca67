/*
 * Caches its labels by child name on wake and hides both, then shows or hides them as its owner
 * calls; drawing and clearing the paylines is left to DrawLine. While the view is enabled,
 * HideAllLine is subscribed to GameController.OnStartSpin, so every spin start wipes the lines of
 * the last spin.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Tortanix.Scripts.Manager.Games.Cowboy
{
    /// <summary>
    /// The reels with their paylines, and the labels beside them: free tickets left, and the trial
    /// marker with the trial balance.
    /// </summary>
    public class NormalView : CowboyBehaviour
    {
        public SpinView SpinView;
        public DrawLine DrawLine;

        private GameObject _freeTicket;
        private Text _freeTicketText;
        private GameObject _trialMode;
        private Text _trialBalanceText;

        /// <summary>
        /// Each Find uses a fixed child name, so the prefab must have FreeTicket with Text, and
        /// TrialMode with Balance, or waking fails here.
        /// </summary>
        private void Awake()
        {
            _freeTicket = transform.Find("FreeTicket").gameObject;
            _freeTicketText = _freeTicket.transform.Find("Text").GetComponent<Text>();
            _trialMode = transform.Find("TrialMode").gameObject;
            _trialBalanceText = _trialMode.transform.Find("Balance").GetComponent<Text>();
            _freeTicket.SetActive(false);
            _trialMode.SetActive(false);
        }

        private void OnEnable()
        {
            // Subscribing here and unsubscribing in OnDisable keeps a disabled or destroyed view
            // from being called by the static event.
            GameController.OnStartSpin += HideAllLine;
        }

        private void OnDisable()
        {
            GameController.OnStartSpin -= HideAllLine;
        }

        /// <summary>
        /// The ticket label shows only while tickets are left.
        /// </summary>
        public void ShowFreeTicket(int tickets)
        {
            // The count is written even when hidden, so for 0 the label is off but already reads
            // "0" if it is shown again.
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

        public void HideAllLine()
        {
            DrawLine.HideAllLine();
        }
    }
}
