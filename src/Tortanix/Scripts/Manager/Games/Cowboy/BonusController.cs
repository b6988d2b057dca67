/*
 * Runs the Cowboy bonus round as an ISubGame. Show copies the model's bonus items into a prize
 * list and multiplier, then either opens BonusView or, while the game plays minimized, plays an
 * effect and starts a countdown. When the countdown runs out, the hub is asked to resolve every
 * pick at once. Server results arrive through CoreData.OnResultBonus into ResultBonus, which
 * updates the view, or when minimized goes straight to StopGame. StopGame shows the win in the
 * menu and ends the round through CowboyManager. Returning to Cowboy from another game while the
 * countdown is pending reopens the view.
 */
using System.Collections;
using System.Collections.Generic;
using Tortanix.Scripts.Managers.Games.MultiGames;
using Tortanix.Scripts.Models.Games.Cowboy;
using UnityEngine;

namespace Tortanix.Scripts.Manager.Games.Cowboy
{
    public class BonusController : CowboyBehaviour, ISubGame
    {

        #region Variable

        /// <summary>
        /// Prize values in the same order as BonusItemsData, rebuilt on every Show.
        /// </summary>
        private readonly List<long> _listValue = new List<long>();
        /// <summary>
        /// Taken from the first bonus item only.
        /// </summary>
        private float _multiplier = 0f;
        private bool _isAutoBonus;
        private bool _isPlaying;
        private ISubGame _lastGame;
        /// <summary>
        /// Seconds left before the automatic pick-all; reset to 5 on each minimized Show.
        /// </summary>
        private int _autoBonusCount = 5;


        #endregion

        #region Init

        /// <summary>
        /// Subscribing here and unsubscribing in OnDisable keeps each handler attached once while
        /// the component is enabled.
        /// </summary>
        private void OnEnable()
        {
            CoreData.OnResultBonus += ResultBonus;
            MultiGameManager.OnShowMainGame += OnMGMShowMainGame;
        }

        private void OnDisable()
        {
            CoreData.OnResultBonus -= ResultBonus;
            MultiGameManager.OnShowMainGame -= OnMGMShowMainGame;
        }

        #endregion

        private void OnMGMShowMainGame(Enums.EGame game)
        {
            // Reopens the view only for Cowboy and only while the minimized countdown is still
            // running.
            if (game == Enums.EGame.Cowboy && _isAutoBonus)
            {
                View.BonusView.Show(_listValue, _multiplier);
            }
        }

        #region Method

        public void PlayBonus(int bonusIndex)
        {
            BSingleton<CowboyManager>.Instance.Hub.PlayBonusGame(bonusIndex);
        }

        public void PlayBonusAll()
        {
            BSingleton<CowboyManager>.Instance.Hub.PlayBonusGameAll();
        }

        /// <summary>
        /// Waits 2 seconds, then requests all picks; BonusRockBull starts this after a losing pick.
        /// </summary>
        public IEnumerator IePlayBonusAll()
        {
            yield return new WaitForSeconds(2);
            PlayBonusAll();
        }

        public void ResultBonus(bool isAll)
        {
            if (!BSingleton<CowboyManager>.Instance.IsPlayingMinimize)
            {
                // isAll false shows the single turn's prize; true shows the total of all picks.
                if (!isAll)
                {
                    View.BonusView.ResultBonus(Model.BonusData.CurrentTurn, Model.BonusData.BonusPrizeID);
                }
                else
                {
                    View.BonusView.ShowResultAll(Model.BonusData.TotalPrizeValue);
                }
            }
            else
            {
                StopGame();
            }
        }

        public void StopGame()
        {
            Controller.CanPlayBonus = false;
            // The shown win is the bonus prize plus the spin's pay-line prize.
            View.MenuView.SetUIWinValue(Model.BonusData.PrizeValue + Model.GamePlayer.SpinData.PayLinePrizeValue);
            View.MenuView.SetBtnX2(Controller.CanPlayX2);
            Hide();
        }

        public void ConvertBonusData()
        {
            _listValue.Clear();
            for (var i = 0; i < Model.BonusData.BonusItemsData.Count; i++)
            {
                _listValue.Add(Model.BonusData.BonusItemsData[i].PrizeValue);
            }
            // Needs at least one bonus item; index 0 of an empty list throws.
            _multiplier = Model.BonusData.BonusItemsData[0].Multiplier;
        }

        #endregion

        #region Show Hide

        public void Show()
        {
            ConvertBonusData();
            if (!BSingleton<CowboyManager>.Instance.IsPlayingMinimize)
            {
                View.BonusView.Show(_listValue, _multiplier);
            }
            else
            {
                View.EffectMinimize.EffectBonus();
                _isAutoBonus = true;
                _autoBonusCount = 5;
                StartCoroutine(IeAutoPlayBonus());
            }
        }

        public void Hide()
        {
            BSingleton<CowboyManager>.Instance.OnBonusGameEnd();
        }

        #endregion

        #region Control

        /// <summary>
        /// Trace: the count starts at 5 and drops by 1 each second, reaching 0 after the fifth
        /// second. PlayBonusAll then runs once and clearing the flag ends the loop.
        /// </summary>
        private IEnumerator IeAutoPlayBonus()
        {
            while (_isAutoBonus)
            {
                yield return new WaitForSeconds(1);
                if (_autoBonusCount >= 1)
                    _autoBonusCount--;
                if (_autoBonusCount > 0)
                    continue;
                Controller.BonusController.PlayBonusAll();
                _isAutoBonus = false;
            }
        }

        public void PlayStart()
        {
            // _isPlaying changes only through these ISubGame calls and is reported by IsPlaying.
            _isPlaying = true;
        }

        public void PlayPause()
        {
            _isPlaying = false;
        }

        public void PlayResume()
        {
            _isPlaying = true;
            View.MenuView.SetButtonInBonusFree();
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
