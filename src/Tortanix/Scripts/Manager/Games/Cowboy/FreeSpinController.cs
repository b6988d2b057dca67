/*
 * Runs the free-spin round as an ISubGame in two modes, chosen by CowboyManager.IsPlayingMinimize.
 * In the visible mode the round waits on FreeSpinView's start screen. In the minimized mode it
 * spins at once and flags itself, so the view can be restored when the main game is shown again.
 * StopGame ends either mode and hands control back through CowboyManager.ResumeLastGame.
 */
using UnityEngine;
using Tortanix.Scripts.Manager.Bank;
using Tortanix.Scripts.Manager.Games.Cowboy;

namespace Tortanix.Scripts.Manager.Games.Cowboy
{
    public class FreeSpinController : CowboyBehaviour, ISubGame
    {
        public bool _isFreeSpinMinimize;

        private bool _isPlay;

        /// <summary>
        /// Stored and returned only through the explicit ISubGame members below; nothing else in
        /// this class reads it.
        /// </summary>
        private ISubGame lastGame;

        private void OnEnable()
        {
            Tortanix.Scripts.Managers.Games.MultiGames.MultiGameManager.OnShowMainGame += MultiGameManager_OnShowMainGame;
        }

        private void OnDisable()
        {
            Tortanix.Scripts.Managers.Games.MultiGames.MultiGameManager.OnShowMainGame -= MultiGameManager_OnShowMainGame;
        }

        private void MultiGameManager_OnShowMainGame(Tortanix.Scripts.Enums.EGame game)
        {
            // Reopens the view only for this game, and only for a round that began minimized: the
            // round is already running, so it shows the spins left, not the start screen.
            if (game == Tortanix.Scripts.Enums.EGame.Cowboy && _isFreeSpinMinimize)
            {
                View.FreeView.SetFreeRemain(Model.TotalFreeSpin);
            }
        }


        #region ISubGame implementation
        public void Show()
        {
            // In the visible mode the first spin is started by FreeSpinView, when the player
            // presses start or its countdown runs out.
            if (!CowboyManager.Instance.IsPlayingMinimize)
            {
                View.FreeView.Show(Model.TotalFreeSpin);
            }
            else
            {
                _isFreeSpinMinimize = true;
                Controller.FreeSpinOne();
                View.EffectMinimize.EffectFreeSpin();
            }
        }

        public void Hide()
        {

        }

        public void StopGame()
        {
            // Cleared first, so a later return to the main game does not reopen the view for a
            // round that is over.
            this._isFreeSpinMinimize = false;
            CowboyManager.Instance.ResumeLastGame();
        }

        public void PlayStart()
        {
            _isPlay = true;
        }

        public void PlayPause()
        {
            _isPlay = false;
        }

        public void PlayResume()
        {
            _isPlay = true;
            PlayOne();
        }

        public void PlayOne()
        {
            Controller.FreeSpinOne();
        }

        public void PlayFast()
        {
        }

        public void PlayStop()
        {
            _isPlay = false;
        }

        public bool IsPlaying()
        {
            return _isPlay;
        }

        void ISubGame.SetLastGame(ISubGame game)
        {
            lastGame = game;
        }

        ISubGame ISubGame.GetLastGame()
        {
            return lastGame;
        }

        public void PlayLostConnect()
        {
        }
        #endregion ISubGame implementation
    }
}
