/*
 * Runs the accumulate meter, which fills in ninths up to 9 items. UpdateAccumulate applies server
 * data only when the item count grows. It then restarts a countdown that lowers the remaining time
 * once a minute, and works out the total prize. The wheel fills at once on a jackpot, or after a
 * one-second particle flight otherwise. At 9 items AccumulateResult shows for 2.5 seconds, then
 * the meter resets. The meter also resets when the countdown runs out.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Tortanix.Scripts.Models.Games.Cowboy;

namespace Tortanix.Scripts.Manager.Games.Cowboy
{
    public class AccumulateView : CowboyBehaviour
    {
        private Image _fillImage;
        private GameObject _endEffect;
        private Button _infoBtn;
        private GameObject _infoPanel;
        private Text _timeText;
        private Text _prizeText;
        private Text _numberText;

        private int _items;
        private long _timeRemain;
        private string _countDown;
        private long _totalValue;
        private long _money;
        private int _accumulateRate;
        private Coroutine _showTime;

        public void Init()
        {
            _fillImage = transform.Find("Wheel").GetComponent<Image>();
            _infoBtn = transform.Find("InfoBtn").GetComponent<Button>();
            _infoPanel = _infoBtn.transform.Find("InfoPanel").gameObject;
            _timeText = _infoPanel.transform.Find("time-text").GetComponent<Text>();
            _prizeText = _infoPanel.transform.Find("prize-value-text").GetComponent<Text>();
            _numberText = _infoPanel.transform.Find("number-text").GetComponent<Text>();
            _endEffect = transform.Find("EndEffect").gameObject;
            
            _infoBtn.onClick.AddListener(ShowHideInfoPanel);
        }

        public void UpdateAccumulate(AccumulateGame data, bool isJackpot)
        {
            gameObject.SetActive(true);
            // A repeat or a lower count, for example 4 after 4, changes no state and only
            // refreshes the time text and the info button. Reset sets the count to 0, so the next
            // round starts over.
            if (data.Items > _items)
            {
                _items = data.Items;
                _timeRemain = data.TimeRemain;
                // The old countdown is stopped first, so only one coroutine lowers _timeRemain.
                if (_showTime != null) StopCoroutine(_showTime);
                _showTime = StartCoroutine(ShowTimeRemain());
                _money = data.Revenue;
                _accumulateRate = data.AccumulateRate;
                // The server's total is used when it is positive; otherwise revenue times rate is
                // used, so 2000 × 5 gives 10000.
                if (data.TotalPrizeValue > 0)
                    _totalValue = data.TotalPrizeValue;
                else
                    _totalValue = _money * _accumulateRate;

                _prizeText.text = Utils.NumberGroup(_money) + " x " + _accumulateRate;
                _numberText.text = _items + "/9";
                SoundManager.Instance.PlaySoundSpinWin();
                // The particle path delays the fill until its tween finishes.
                if (isJackpot)
                    UpdateValue(_items);
                else
                    StartCoroutine(ShowParticle(_items));
            }

            _timeText.text = ShowTimeRemain(_timeRemain);

            // The info button shows only while the meter is partly full, from 1 to 8 items.
            if (_items > 0 && _items < 9)
                _infoBtn.gameObject.SetActive(true);
            else
                _infoBtn.gameObject.SetActive(false);
        }

        /// <summary>
        /// This is a coroutine, so callers must start it; the object turns off at the end of the
        /// frame.
        /// </summary>
        public IEnumerator Hide()
        {
            yield return new WaitForEndOfFrame();
            gameObject.SetActive(false);
        }

        private void ShowHideInfoPanel()
        {
            if (_infoPanel.activeSelf)
                _infoPanel.SetActive(false);
            else
                _infoPanel.SetActive(true);
        }

        public void Reset()
        {
            _items = 0;
            _timeRemain = 0;
            _money = 0;
            _accumulateRate = 0;
            _totalValue = 0;
            _fillImage.fillAmount = 0;
            _prizeText.text = string.Empty;
            _endEffect.transform.localPosition = new Vector3(0f, -230f, 0f);
            // Only the countdown stops here; the particle and HideBar coroutines keep running.
            // When the countdown calls Reset at expiry, this also stops that countdown.
            if (_showTime != null) StopCoroutine(_showTime);
        }

        private IEnumerator ShowParticle(int items)
        {
            _endEffect.gameObject.SetActive(true);
            // WaitForCompletion holds the coroutine until the one-second move ends; then the
            // effect is hidden and put back at its start position.
            yield return _endEffect.transform.DOLocalMove(new Vector3(300f, -400f, 0), 1).WaitForCompletion();
            _endEffect.gameObject.SetActive(false);
            _endEffect.transform.localPosition = new Vector3(0f, -230f, 0f);
            UpdateValue(items);
        }

        private void UpdateValue(int items)
        {
            // The float cast avoids integer division, so 4 items give about 0.444 instead of 0.
            _fillImage.fillAmount = (float) items / 9;
            if (items == 9)
            {
                StartCoroutine(HideBar());
            }
        }

        private IEnumerator HideBar()
        {
            View.AccumulateResult.Show(_totalValue, _money, _accumulateRate);
            yield return new WaitForSeconds(2.5f);
            Reset();
            HideAccumulateResult();
        }

        private void HideAccumulateResult()
        {
            View.AccumulateResult.Hide();
        }

        /// <summary>
        /// The time is in seconds: 3725 gives hour 1 and minute 2, shown as "01:02", and 150 gives
        /// "00:02". Below 60, or at 86400 and above, neither branch runs, so the text is "00:00".
        /// Zero or negative time gives an empty string.
        /// </summary>
        private string ShowTimeRemain(long time)
        {
            {
                if (time <= 0)
                    return string.Empty;
                int mins = 0;
                int hour = 0;
                if (time >= 3600 && time < 86400)
                {
                    hour = (int) (time / 3600);
                    mins = (int) ((time - hour * 3600) / 60);
                }
                else if (time >= 60 && time < 3600)
                {
                    hour = 0;
                    mins = (int) (time / 60);
                }

                return string.Concat(hour < 10 ? "0" : "", hour, ":", mins < 10 ? "0" : "", mins);
            }
        }

        private IEnumerator ShowTimeRemain()
        {
            // With 150 seconds left, the text reads "00:01" after one minute and "00:00" after
            // two. After three minutes the time is -30, so the text is empty and the meter resets.
            while (_timeRemain > 0)
            {
                yield return new WaitForSeconds(60);
                _timeRemain -= 60;
                _timeText.text = ShowTimeRemain(_timeRemain);
                if (_timeRemain <= 0)
                    Reset();
            }
        }
    }
}
