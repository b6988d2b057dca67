/*
 * Runs VQZ free spins as a sub-game for the multi-game host. Show normally opens the free-spin
 * view. While VQZManager reports minimized play, Show instead spins at once, plays the minimized
 * effect and sets _isFreeSpinMinimize, so a later return to the VQZ main game refreshes the
 * remaining count. StopGame clears that flag and resumes the previous game; _isPlaying is only a
 * flag set by the Play methods.
 */
using Tortanix.Scripts.Manager;
using Tortanix.Scripts.Manager.Audio;
using Tortanix.Scripts.Manager.Core;
using UnityEngine;
using Tortanix.Scripts.Enums;
using JetBase.UGUIButton;
using Tortanix.Scripts.Managers.Games.MultiGames;

namespace Tortanix.Scripts.Manager.Games.VQZ
{
    public class FreeSpinController : VQZBehaviour, ISubGame
    {
        public bool _isFreeSpinMinimize = false;
        private bool _isPlaying = false;
        private ISubGame _lastGame;
        
        void OnEnable()
        {
            MultiGameManager.OnShowMainGame += ShowMainGame;
        }
        void OnDisable()
        {
            MultiGameManager.OnShowMainGame -= ShowMainGame;
        }

        void ShowMainGame(EGame game)
        {
            if (game == EGame.VQZ && _isFreeSpinMinimize)
            {
                // Syncs the free-spin view's remaining count with Model.TotalFreeSpin when VQZ is
                // shown again after minimized spins.
                View.FreeView.SetFreeRemain(Model.TotalFreeSpin);
            }
        }
        //SubGame
        public void Show()
        {
            if (!BSingleton<VQZManager>.Instance.IsPlayingMinimize)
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
        public void Hide() { }

        public void StopGame()
        {
            _isFreeSpinMinimize = false;
            BSingleton<VQZManager>.Instance.ResumeLastGame();
        }
        public void PlayStart()
        {
            _isPlaying = true;
        }
        public void PlayPause()
        {
            _isPlaying = false;
        }
        public void PlayResume()
        {
            _isPlaying = true;
            // Resuming requests one spin right away, whereas PlayStart only sets the flag.
            PlayOne();
        }
        public void PlayOne()
        {
            Controller.FreeSpinOne();
        }
        public void PlayFast() { }
        public void PlayStop()
        {
            _isPlaying = false;
        }
        public bool IsPlaying()
        {
            return _isPlaying;
        }
        void ISubGame.SetLastGame(ISubGame isg)
        {
            _lastGame = isg;
        }
        ISubGame ISubGame.GetLastGame()
        {
            return _lastGame;
        }

        public void PlayLostConnect() { }
    }
}
