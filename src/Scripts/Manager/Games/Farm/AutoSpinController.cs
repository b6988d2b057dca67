/*
 * Auto spin as one of the Farm sub-games. StartAutoServer switches the Farm manager into auto
 * play, registers the config with the hub and locks the double-up and bet buttons. The play
 * methods only set the _isPlay flag that IsPlaying reports, and PlayResume also spins once.
 */
using UnityEngine;
using Tortanix.Scripts.Models.Games.Farm;

namespace Tortanix.Scripts.Manager.Games.Farm
{
    
    public class AutoSpinController : FarmBehaviour, ISubGame
    {
        /// <summary>
        /// Stored and returned unchanged through the explicit ISubGame members.
        /// </summary>
        private ISubGame _lastGame;

        private bool _isPlay;

        public void StartAutoServer(AutoServerConfig data)
        {
            FarmManager.Instance.PlayAutoSpin();
            FarmManager.Instance.Hub.RegisterAuto(data);
            View.MenuView.SetBtnX2(false);
            View.MenuView.SetBtnChangeBet(false);
        }

        public void Show()
        {
            View.AutoView.Show();
        }

        public void Hide()
        {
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
            // Resuming also asks the controller for one spin right away, which PlayStart does not.
            PlayOne();
        }

        public void PlayOne()
        {
            Controller.AutoSpinOne();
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

        void ISubGame.SetLastGame(ISubGame lastGame)
        {
            this._lastGame = lastGame;
        }

        ISubGame ISubGame.GetLastGame()
        {
            return _lastGame;
        }

        public void PlayLostConnect()
        {
        }
    }
}
