/*
 * Runs the free-spin popup sequence: a start popup with a five-second auto-start countdown, a win
 * popup that shows how many free spins are left, and a result popup that closes itself after three
 * seconds. Init must run before anything else, because it finds the child objects and buttons,
 * hides all three popups and hooks up the buttons. Show opens the start popup. OnStart, reached by
 * the button or when the countdown hits zero, swaps to the win popup and asks the controller for
 * one free spin. ShowResult credits the win, then shows the result popup or, when playing
 * minimized, ends the free-spin game at once. One coroutine handle is shared, and the running
 * coroutine is stopped before a new one starts or the view closes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Tortanix.Scripts.Manager.Games.Farm
{
    // ReSharper disable once InconsistentNaming
    public class FreeSpinView : FarmBehaviour
    {
        // ### VARIABLES ### //
        private GameObject _objWinPopup;
        /// <summary>
        /// The start popup opens first on each Show; the countdown and start button sit inside it.
        /// </summary>
        private GameObject _objStartPopup;
        private GameObject _objResultPopup;
        private Text _txtFreeStart;
        private Text _txtTimeCountdown;
        private Text _txtTimeCountdown2;
        private Text _txtTotalFree;
        private Text _txtWinValue;
        private Button _btnStart;
        private Button _btnCollect;
        /// <summary>
        /// Holds whichever coroutine is running, either the auto-start countdown or the result
        /// auto-close. Show and ShowResult stop the previous one before starting another.
        /// </summary>
        private Coroutine _coroutineStart;
        /// <summary>
        /// Seconds left before auto-start. Show sets it to 5, and TimeCountdown lowers it once a
        /// second without going below zero.
        /// </summary>
        private int _count;

        // ### METHODS ### //
        public void Init()
        {
            _objWinPopup = transform.Find(FarmKeyword.PopupFreeSpin.WinPopup).gameObject;
            _objStartPopup = transform.Find(FarmKeyword.PopupFreeSpin.StartPopup).gameObject;
            _objResultPopup = transform.Find(FarmKeyword.PopupFreeSpin.ResultPopup).gameObject;
            _txtFreeStart = _objStartPopup.transform.Find(FarmKeyword.PopupFreeSpin.TxtFreeStart).GetComponent<Text>();
            _txtTimeCountdown = _objStartPopup.transform.Find(FarmKeyword.PopupFreeSpin.TxtTimeCountdown).GetComponent<Text>();
            // This uses the same child key as the start popup's countdown text but is looked up
            // under the win popup. It shows the number of free spins left, not seconds.
            _txtTimeCountdown2 = _objWinPopup.transform.Find(FarmKeyword.PopupFreeSpin.TxtTimeCountdown).GetComponent<Text>();
            _txtTotalFree = _objResultPopup.transform.Find(FarmKeyword.PopupFreeSpin.TxtTotalFree).GetComponent<Text>();
            _txtWinValue = _objResultPopup.transform.Find(FarmKeyword.PopupFreeSpin.TxtWinValue).GetComponent<Text>();
            // The start popup's button is found with the general Button key set, while the result
            // popup's collect button uses the free-spin key set.
            _btnStart = _objStartPopup.transform.Find(FarmKeyword.Button.BtnCollect).GetComponent<Button>();
            _btnCollect = _objResultPopup.transform.Find(FarmKeyword.PopupFreeSpin.BtnCollect).GetComponent<Button>();

            // All popups begin hidden so that Show, SetFreeRemain and ShowResult alone decide
            // which one appears.
            _objStartPopup.SetActive(false);
            _objWinPopup.SetActive(false);
            _objResultPopup.SetActive(false);

            // Listeners are added with no removal, so calling Init a second time would make each
            // click run its handler twice.
            _btnStart.onClick.AddListener(OnStart);
            _btnCollect.onClick.AddListener(OnCollect);
        }

        public void Show(int totalFree)
        {
            gameObject.SetActive(true);
            _objStartPopup.SetActive(true);
            _objResultPopup.SetActive(false);

            _txtFreeStart.text = totalFree.ToString();
            // The win popup's counter starts at the full free-spin count before the first spin
            // lowers it.
            _txtTimeCountdown2.text = totalFree.ToString();

            // Trace: the countdown displays 4, 3, 2, 1, 0 at one-second steps, so OnStart fires
            // about five seconds after Show unless the button is pressed first.
            _count = 5;
            // Stopping the old countdown keeps two coroutines from both lowering _count and
            // calling OnStart twice.
            if (_coroutineStart != null)
            {
                StopCoroutine(_coroutineStart);
            }

            _coroutineStart = StartCoroutine(TimeCountdown());
        }

        public void Hide()
        {
            _objResultPopup.SetActive(false);
            gameObject.SetActive(false);
        }

        // ### FUNCTIONS ### //
        private void OnStart()
        {
            _objStartPopup.SetActive(false);
            _objWinPopup.SetActive(true);

            // A manual press stops the countdown so it cannot fire a second FreeSpinOne later.
            if (_coroutineStart != null)
            {
                StopCoroutine(_coroutineStart);
            }

            // The controller either spins and lowers the remaining count, or, with none left,
            // stops free spins, which leads back to ShowResult.
            Controller.FreeSpinOne();
        }

        private void OnCollect()
        {
            // This stops the three-second auto-close, so StopGame is not called a second time
            // after the player has already collected.
            if (_coroutineStart != null)
            {
                StopCoroutine(_coroutineStart);
            }

            _objWinPopup.SetActive(false);
            _objResultPopup.SetActive(false);
            gameObject.SetActive(false);
            Controller.FreeController.StopGame();
        }

        public void SetFreeRemain(int numberFree)
        {
            // While minimized, the popup stays hidden, but the counter text is still updated.
            if (!FarmManager.Instance.IsPlayingMinimize)
            {
                gameObject.SetActive(true);
                _objWinPopup.SetActive(true);
            }

            _txtTimeCountdown2.text = numberFree.ToString();
        }

        public void ShowResult(int countFree, long totalWin)
        {
            // The win is credited before the branch, so the balance changes whether or not the
            // result popup is shown.
            Controller.UpdateBalance(totalWin);

            if (!FarmManager.Instance.IsPlayingMinimize)
            {
                _objWinPopup.SetActive(false);
                _objResultPopup.SetActive(true);
                // The win-value text carries the number of free spins played, and the total-free
                // text carries the grouped win amount.
                _txtWinValue.text = "RETRIGGER " + countFree + " TIMES";
                _txtTotalFree.text = Utils.NumberGroup(totalWin);

                if (_coroutineStart != null)
                {
                    StopCoroutine(_coroutineStart);
                }

                // The result popup closes itself after three seconds unless Collect is pressed
                // first.
                _coroutineStart = StartCoroutine(TimeCountDown2());
            }
            else
            {
                // When minimized, no result popup is shown and the free-spin game ends right away.
                Controller.FreeController.StopGame();
            }
        }

        #region COROUTINE

        private IEnumerator TimeCountDown2()
        {
            yield return new WaitForSeconds(3f);

            _objResultPopup.SetActive(false);
            gameObject.SetActive(false);
            Controller.FreeController.StopGame();
        }

        private IEnumerator TimeCountdown()
        {
            while (true)
            {
                yield return new WaitForSeconds(1f);

                // The guard keeps _count at zero once it gets there, so the check below still ends
                // the loop.
                if (_count >= 1)
                {
                    _count -= 1;
                }

                // The label first changes one second after Show, so the initial "5" is never
                // written by this coroutine.
                _txtTimeCountdown.text = "AUTO START IN " + _count + "s";
                if (_count <= 0)
                {
                    OnStart();
                    yield break;
                }
            }
        }

        #endregion
    }
}
