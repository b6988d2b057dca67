using System.Collections;
using UnityEngine;
using Tortanix.Scripts.Models.Games.VQZ;

namespace Tortanix.Scripts.Manager.Games.VQZ
{
    /// <summary>
    /// Sub-game for the player's own spins: it hands the drawn symbols to the reels and, when they
    /// stop, shows the winning lines, the win, the balance and the big-win or jackpot effect.
    /// </summary>
    public class NormalController : VQZBehaviour, ISubGame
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
            View.NormalView.SpinView.GetData(Model.GamePlayer.SpinData.SlotsData);
        }

        /// <summary>
        /// Called once the reels have stopped on the drawn symbols. PrizesData lists each winning
        /// line as "line,prize", the lines apart by ';'.
        /// </summary>
        public void SpinDone()
        {
            SpinData spinData = Model.GamePlayer.SpinData;
            // A spin that ended with no result (refused, or timed out) has nothing to show.
            if (spinData == null)
            {
                return;
            }
            bool hasLines = false;
            foreach (string prize in (spinData.PrizesData ?? string.Empty).Split(';'))
            {
                int line;
                if (int.TryParse(prize.Split(',')[0], out line) && line >= 1 && line <= CoreData.MaxLines)
                {
                    View.NormalView.ShowLine(line);
                    hasLines = true;
                }
            }
            View.NormalView.SpinView.ShowWinItems(spinData.PositionData);
            Controller.UpdateWinValue(spinData.TotalPrizeValue);
            Controller.UpdateBalance();
            if (Manager.IsPlayingMinimize)
            {
                StartCoroutine(IeEffectDone(0f));
            }
            else if (Controller.IsJackpot)
            {
                View.EffectView.ShowJackpot(spinData.Jackpot, Controller.JackpotCount);
            }
            else if (Controller.IsBigwin)
            {
                View.EffectView.ShowBigwin(spinData.TotalPrizeValue, Model.BetValue);
            }
            else
            {
                StartCoroutine(IeEffectDone(hasLines ? LineTime : 0f));
            }
        }

        /// <summary>
        /// The game goes on a frame later at the soonest, once the controller has finished with
        /// the spin.
        /// </summary>
        private IEnumerator IeEffectDone(float wait)
        {
            yield return null;
            if (wait > 0f)
            {
                yield return new WaitForSeconds(wait);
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
