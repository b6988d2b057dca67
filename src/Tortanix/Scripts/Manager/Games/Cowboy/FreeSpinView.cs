/*
 * Drives the free-spin screen through three panels. A start panel runs a five-second auto-start
 * countdown, a history panel shows the spins left, and a result panel closes itself after three
 * seconds. The countdown and the result timer share the single _result_Coroutine handle, so
 * starting either one cancels the other. Closing the result by button or timer, or finishing a
 * minimized round, ends in FreeController.StopGame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Tortanix.Scripts.Manager.Bank;

namespace Tortanix.Scripts.Manager.Games.Cowboy
{
    public class FreeSpinView : CowboyBehaviour
    {

        private GameObject _historyRoot;
        private GameObject _traditionRoot;
        private GameObject _result;
        private Text _freeRemain;
        private Text _freeText;
        private Text _resultText;
        private Text _freeTime;
        private Text _totalText;
        private Button _buttonStart;
        private Button _stopButton;
        private Coroutine _result_Coroutine;
        private int _freeTimeInt;

        public void Init()
        {
            _historyRoot = this.transform.Find("HistoryRoot").gameObject;
            _traditionRoot = this.transform.Find("TraditionRoot").gameObject;
            _result = this.transform.Find("ResultRoot").gameObject;
            _freeText = _traditionRoot.transform.Find("FreeText").GetComponent<Text>();
            _freeRemain = _historyRoot.transform.Find("FreeText").GetComponent<Text>();
            // The spins text goes to the object named ResultText and the credit to the one named
            // TotalText.
            _resultText = _result.transform.Find("TotalText").GetComponent<Text>();
            _totalText = _result.transform.Find("ResultText").GetComponent<Text>();
            _freeTime = _traditionRoot.transform.Find("TimeText").GetComponent<Text>();
            _buttonStart = _traditionRoot.transform.Find("Button").GetComponent<Button>();
            _stopButton = _result.transform.Find("ButtonStop").GetComponent<Button>();
            _traditionRoot.SetActive(false);
            _historyRoot.SetActive(false);
            _result.SetActive(false);
            _buttonStart.onClick.AddListener(OnClickStart);
            _stopButton.onClick.AddListener(OnClickStop);
        }

        public void Show(int total)
        {
            this.gameObject.SetActive(true);
            _traditionRoot.SetActive(true);
            _result.SetActive(false);
            _freeText.text = total.ToString();
            _freeRemain.text = total.ToString();
            // Reset before each countdown. IDecreaseTime first changes it after one second, so the
            // first update reads 4.
            _freeTimeInt = 5;
            if (_result_Coroutine != null) StopCoroutine(_result_Coroutine);
            _result_Coroutine = StartCoroutine(IDecreaseTime());
        }

        public void Hide()
        {
            _result.SetActive(false);
            this.gameObject.SetActive(false);
        }

        private void OnClickStart()
        {
            _traditionRoot.SetActive(false);
            _historyRoot.SetActive(true);
            // When IDecreaseTime calls this, the handle stopped here is that same countdown, which
            // then ends with yield break.
            if (_result_Coroutine != null) StopCoroutine(_result_Coroutine);
            Controller.FreeSpinOne();
        }

        private void OnClickStop()
        {
            if (_result_Coroutine != null) StopCoroutine(_result_Coroutine);
            _historyRoot.SetActive(false);
            _result.SetActive(false);
            this.gameObject.SetActive(false);
            Controller.FreeController.StopGame();
        }

        public void SetFreeRemain(int freeRemain)
        {
            // While minimized only the number is updated, so the screen stays hidden.
            if (!CowboyManager.Instance.IsPlayingMinimize)
            {
                this.gameObject.SetActive(true);
                _historyRoot.SetActive(true);
            }
            _freeRemain.text = freeRemain.ToString();
        }

        public void ShowResult(int freePlay, long credit)
        {

            // The balance is updated in both modes, but only the visible mode shows the result
            // panel.
            Controller.UpdateBalance(credit);
            if (!CowboyManager.Instance.IsPlayingMinimize)
            {
                _historyRoot.SetActive(false);
                _result.SetActive(true);
                _totalText.text = "+" + freePlay + " spins";
                _resultText.text = Utils.NumberGroup(credit);
                if (_result_Coroutine != null) StopCoroutine(_result_Coroutine);
                _result_Coroutine = StartCoroutine(IShowResult());
            }
            else
            {
                Controller.FreeController.StopGame();
            }
        }

        private IEnumerator IShowResult()
        {
            yield return new WaitForSeconds(3);
            this._result.SetActive(false);
            this.gameObject.SetActive(false);
            Controller.FreeController.StopGame();
        }

        /// <summary>
        /// Ticks once a second and never goes below zero; at zero it starts the spins as if the
        /// button were pressed. Starting from 5, the text reads 4, 3, 2, 1, 0, and the start fires
        /// on the fifth tick.
        /// </summary>
        private IEnumerator IDecreaseTime()
        {
            while (true)
            {
                yield return new WaitForSeconds(1);
                if (this._freeTimeInt >= 1) _freeTimeInt--;
                _freeTime.text = "Auto start in: " + _freeTimeInt + " seconds";
                if (_freeTimeInt <= 0)
                {
                    OnClickStart();
                    yield break;
                }
            }
        }
    }
}
