using System.Collections;
using UnityEngine;
using Tortanix.Scripts.Models.Games.Farm;

namespace Tortanix.Scripts.Manager.Games.Farm
{
    /// <summary>
    /// Sub-game for the player's own spins: it hands the drawn symbols to the reels and, when they
    /// stop, shows the winning lines, the win, the balance and the big-win or jackpot effect.
    /// </summary>
    public class NormalController : FarmBehaviour, ISubGame
    {
        /// <summary>
        /// How long the winning lines stay before the game goes on without an effect.
        /// </summary>
        public const float LineTime = 1.5f;

        private bool _isPlaying;

        private ISubGame _lastGame;

        /// <summary>
        /// Passes the symbols of the spin just received to the reels.
        /// </summary>
        public void GetData()
        {
            View.NormalView.StopShowLineWin();
            View.NormalView.SpinView.GetData(Model.ListSlot);
        }

        /// <summary>
        /// Called once the reels have stopped on the drawn symbols.
        /// </summary>
        public void SpinDone()
        {
            SpinData spinData = Model.GamePlayer.SpinData;
            // A spin that ended with no result (refused, or timed out) has nothing to show.
            if (spinData == null)
            {
                return;
            }
            if (spinData.PrizeLines != null)
            {
                foreach (PrizeLine line in spinData.PrizeLines)
                {
                    View.NormalView.ShowLine(line.LineID);
                }
            }
            Controller.UpdateWinValue(spinData.PayLinePrizeValue);
            Controller.UpdateBalance();
            if (FarmManager.Instance.IsPlayingMinimize)
            {
                Controller.ShowEffectDone();
            }
            else if (Controller.IsJackpot)
            {
                View.EffectView.ShowJackpot(spinData.Jackpot, Controller.JackpotCount);
            }
            else if (Controller.IsBigwin)
            {
                View.EffectView.ShowBigwin(spinData.PayLinePrizeValue, Model.BetValue);
            }
            else
            {
                StartCoroutine(IeShowLines(spinData.PrizeLines != null && spinData.PrizeLines.Count > 0));
            }
        }

        private IEnumerator IeShowLines(bool hasLines)
        {
            if (hasLines)
            {
                yield return new WaitForSeconds(LineTime);
            }
            Controller.ShowEffectDone();
        }

        #region ISubGame

        public void Show()
        {
            View.MenuView.SetButtonSpinDone();
        }

        public void Hide()
        {
        }

        public void PlayStart()
        {
            _isPlaying = true;
        }

        public void PlayPause()
        {
            _isPlaying = false;
        }

        /// <summary>
        /// Back from another sub-game, the player may spin again.
        /// </summary>
        public void PlayResume()
        {
            _isPlaying = true;
            View.MenuView.SetButtonSpinDone();
            View.MenuView.SetBtnX2(Controller.CanPlayX2);
        }

        public void PlayOne()
        {
        }

        public void PlayFast()
        {
        }

        public void PlayStop()
        {
            _isPlaying = false;
        }

        public bool IsPlaying()
        {
            return _isPlaying;
        }

        void ISubGame.SetLastGame(ISubGame game)
        {
            _lastGame = game;
        }

        ISubGame ISubGame.GetLastGame()
        {
            return _lastGame;
        }

        public void PlayLostConnect()
        {
        }

        #endregion
    }
}
