using System.Collections;
using Tortanix.Scripts.Enums;
using Tortanix.Scripts.Managers.Games.MultiGames;
using UnityEngine;

namespace Tortanix.Scripts.Manager.Games.VQZ
{
    /// <summary>
    /// Runs the bonus round as a sub-game: the spin's BonusGameData gives the picks the player has,
    /// each pick goes to the server (PlayBonusGame) and comes back as BonusGameResult. While the
    /// game is minimized the picks are made by themselves, one a second.
    /// </summary>
    public class BonusController : VQZBehaviour, ISubGame
    {
        public const int Items = 12;

        private bool _isPlaying;
        private ISubGame _lastGame;
        private bool _isAutoBonus;

        private void OnEnable()
        {
            CoreData.OnResultBonus += ResultBonus;
            MultiGameManager.OnShowMainGame += OnShowMainGame;
        }

        private void OnDisable()
        {
            CoreData.OnResultBonus -= ResultBonus;
            MultiGameManager.OnShowMainGame -= OnShowMainGame;
        }

        /// <summary>
        /// Back in the main place during a round that picks by itself, the player sees it again.
        /// </summary>
        private void OnShowMainGame(EGame game)
        {
            if (game == EGame.VQZ && _isAutoBonus)
            {
                View.BonusView.Show(TotalPicks());
            }
        }

        /// <summary>
        /// The picks of the round: the number in the spin's BonusGameData, at least one.
        /// </summary>
        public int TotalPicks()
        {
            int picks;
            string data = Model.GamePlayer == null || Model.GamePlayer.SpinData == null ? null : Model.GamePlayer.SpinData.BonusGameData;
            return int.TryParse(data, out picks) && picks > 0 ? picks : 1;
        }

        public void PlayBonus(int bonusIndex)
        {
            Manager.Hub.PlayBonusGame(bonusIndex);
        }

        /// <summary>
        /// Each pick's answer; the last one ends the round.
        /// </summary>
        public void ResultBonus()
        {
            if (!Manager.IsPlayingMinimize)
            {
                View.BonusView.ResultBonus(Model.BonusData);
            }
            else if (Model.BonusData.CurrentStep >= Model.BonusData.TotalStep)
            {
                StopGame();
            }
        }

        /// <summary>
        /// The round is over: its prize is shown beside the spin's, and the balance is the
        /// server's.
        /// </summary>
        public void StopGame()
        {
            _isAutoBonus = false;
            Controller.CanPlayBonus = false;
            View.MenuView.SetUIWinValue(Model.BonusData.PrizeValue + Model.GamePlayer.SpinData.TotalPrizeValue);
            Controller.UpdateBalance();
            View.MenuView.SetBtnX2(Controller.CanPlayX2);
            Hide();
        }

        public void Show()
        {
            BSingleton<SoundManager>.Instance.PlaySoundBonusStart();
            if (!Manager.IsPlayingMinimize)
            {
                View.BonusView.Show(TotalPicks());
            }
            else
            {
                View.EffectMinimize.EffectBonus();
                _isAutoBonus = true;
                StartCoroutine(IeAutoPlayBonus());
            }
        }

        public void Hide()
        {
            Manager.OnBonusGameEnd();
        }

        private IEnumerator IeAutoPlayBonus()
        {
            for (int pick = 1; pick <= TotalPicks() && _isAutoBonus; pick++)
            {
                yield return new WaitForSeconds(1);
                PlayBonus(pick);
            }
        }

        public void PlayStart() { _isPlaying = true; }

        public void PlayPause() { _isPlaying = false; }

        public void PlayResume()
        {
            _isPlaying = true;
            View.MenuView.SetButtonInBonusFree();
        }

        public void PlayOne() { }

        public void PlayFast() { }

        public void PlayStop() { _isPlaying = false; }

        public bool IsPlaying() { return _isPlaying; }

        void ISubGame.SetLastGame(ISubGame game) { _lastGame = game; }

        ISubGame ISubGame.GetLastGame() { return _lastGame; }

        public void PlayLostConnect() { }
    }
}
