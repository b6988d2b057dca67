/*
 * Plays the win and jackpot overlays. These are a counting big win that can escalate to a super
 * win, fixed-value big win, super win and jackpot versions that close after two seconds, and a
 * delayed jackpot count-up. Init must run before any other call, since every field is looked up
 * there. Only the counting big win and the delayed jackpot report back through
 * Controller.ShowEffectDone, and only the counting big win calls UpdateWinValue. HideAllEffect
 * clears everything and also runs on each GameController.OnStartSpin while the object is enabled.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Tortanix.Scripts.Manager.Bank;

namespace Tortanix.Scripts.Manager.Games.Cowboy
{
    public class EffectView : CowboyBehaviour
    {

        private GameObject _effectRoot;
        private GameObject _effectBigWin;
        private GameObject _effectSuperWin;
        private GameObject _jackpot;
        private GameObject _jackpotBg;
        private TextNumberHelper _jackPotnumberHelper;
        private Text _effectText;
        private bool _allowIncreasing;
        private long _jackPotValue;
        private long _targetValue;
        /// <summary>
        /// _targetValue is the win being counted to. _target is the base amount that the 100x and
        /// 150x thresholds multiply. _isPlaying lets OnClickStopEffect end the count early.
        /// </summary>
        private long _target;
        private long _currentValue;
        private bool _isPlaying;

        private AnimationControl _animation;
        private Button btn_StopEffect;

        public void Init()
        {
            _effectRoot = this.transform.Find("EffectRoot").gameObject;
            _effectBigWin = _effectRoot.transform.Find("BigWin").gameObject;
            _effectSuperWin = _effectRoot.transform.Find("SuperWin").gameObject;
            _jackpot = this.transform.Find("Jackpot").gameObject;
            _jackpotBg = this.transform.Find("Bg").gameObject;
            btn_StopEffect = _effectRoot.transform.Find("button_StopEffect").GetComponent<Button>();
            btn_StopEffect.onClick.AddListener(OnClickStopEffect);
            _jackPotnumberHelper = _jackpot.transform.Find("Text").gameObject.AddComponent<TextNumberHelper>();
            _effectText = _effectRoot.transform.Find("Text").GetComponent<Text>();
            _animation = _effectRoot.GetComponent<AnimationControl>();
        }

        private void OnEnable()
        {
            GameController.OnStartSpin += HideAllEffect;
        }

        private void OnDisable()
        {
            GameController.OnStartSpin -= HideAllEffect;
        }

        public void ShowBigwin(long winValue, long target)
        {
            _targetValue = winValue;
            _target = target;
            // Must be true before PlayBigwin starts, because the count loop exits once it turns
            // false; no other method sets it back to true.
            _isPlaying = true;
            _jackpotBg.SetActive(true);
            _effectRoot.SetActive(true);
            _effectBigWin.SetActive(true);
            _animation.Play("Bigwin");
            SoundManager.Instance.PlaySoundBigwin();
            PlayBigwin();
        }

        public void ShowSuperWin()
        {
            _jackpotBg.SetActive(true);
            // Called on every count tick once the count passes 150x, so this check keeps the
            // animation and sound from restarting every 0.025 seconds.
            if (!_effectSuperWin.activeInHierarchy)
            {
                _effectRoot.SetActive(true);
                _effectBigWin.SetActive(false);
                _effectSuperWin.SetActive(true);
                _animation.Play("Superwin");
                SoundManager.Instance.PlaySoundSuperwin();
            }
        }

        public void ShowBigwinServer(long value)
        {
            _targetValue = value;
            StartCoroutine(IEShowBigWinServer());
        }

        private IEnumerator IEShowBigWinServer()
        {
            _jackpotBg.SetActive(true);
            _effectRoot.SetActive(true);
            _effectBigWin.SetActive(true);
            _animation.Play("Bigwin");
            _effectText.text = Utils.NumberGroup(_targetValue);
            SoundManager.Instance.PlaySoundBigwin();
            yield return new WaitForSeconds(2);
            HideAllEffect();
        }

        public void ShowSuperwinServer(long value)
        {
            _targetValue = value;
            StartCoroutine(IEShowSuperWinServer());
        }

        private IEnumerator IEShowSuperWinServer()
        {
            _jackpotBg.SetActive(true);
            _effectRoot.SetActive(true);
            _effectBigWin.SetActive(false);
            _effectSuperWin.SetActive(true);
            _animation.Play("Superwin");
            _effectText.text = Utils.NumberGroup(_targetValue);
            SoundManager.Instance.PlaySoundSuperwin();
            yield return new WaitForSeconds(2);
            HideAllEffect();
        }

        public void ShowJackpot(long value)
        {
            _jackPotValue = value;
            StartCoroutine(IEShowJackpot());
        }

        public IEnumerator IEShowJackpot()
        {
            // The one-second wait holds the jackpot back before it appears; seven seconds later
            // the result is reported and the panel is closed.
            yield return new WaitForSeconds(1);
            _jackpotBg.SetActive(true);
            _jackpot.SetActive(true);
            IncreaseNumberJackpot(_jackPotValue,_jackPotnumberHelper);
            SoundManager.Instance.PlaySoundJackpot();
            yield return new WaitForSeconds(7);
            Controller.ShowEffectDone();
            HideJackpot();

        }

        public void ShowJackpotServer(long value)
        {
            _jackPotValue = value;
            StartCoroutine(IEShowJackpotServer());
        }

        /// <summary>
        /// Unlike IEShowJackpot, this shows at once, closes after two seconds and never calls
        /// ShowEffectDone.
        /// </summary>
        private IEnumerator IEShowJackpotServer()
        {
            _jackpotBg.SetActive(true);
            _jackpot.SetActive(true);
            IncreaseNumberJackpot(_jackPotValue, _jackPotnumberHelper);
            SoundManager.Instance.PlaySoundJackpot();
            yield return new WaitForSeconds(2);
            HideJackpot();

        }

        public void HideJackpot()
        {
            _jackPotnumberHelper.SetToNull();
            _jackpotBg.SetActive(false);
            _jackpot.SetActive(false);
        }

        private void IncreaseNumberJackpot(long value ,TextNumberHelper textress)
          {
            textress.IncreaseFromZeroTo(value, 2);
        }

    public void HideAllEffect()
        {
            _targetValue = 0;
            _jackPotValue = 0;
            _jackpotBg.SetActive(false);
            _effectSuperWin.SetActive(false);
            _effectBigWin.SetActive(false);
            _effectRoot.SetActive(false);
            _jackpot.SetActive(false);
            _effectText.text = string.Empty;
        }

        private void PlayBigwin()
        {
            StartCoroutine(PlayBigWinNumberIncrease());
        }

        /// <summary>
        /// Counts up from 0, one tick every 0.025 seconds. Below 100x _target, each tick adds a
        /// sixtieth of 100x _target; past that, the step becomes a sixtieth of the whole win, and
        /// from 150x the super win shows with the text at 1.2 scale. With _target 10 and a win of
        /// 3000, steps of 16 reach 1008, then steps of 50 pass 1500 at 1508 (super win) and
        /// continue beyond 3000. The text is then set to the exact win, held one second, and
        /// reported.
        /// </summary>
        private IEnumerator PlayBigWinNumberIncrease()
        {
            _currentValue = 0;
            long step = 100 * _target / 60;
            while (_currentValue < _targetValue && _isPlaying)
            {
                if (_currentValue < 100 * _target)
                {
                    this._effectText.transform.localScale = new Vector3(1, 1, 1);
                }
                else
                {
                    step = _targetValue / 60;
                    if (_currentValue >= 150 * _target)
                    {
                        ShowSuperWin();
                        this._effectText.transform.localScale = new Vector3(1.2f, 1.2f, 1);
                    }
                }
                this._effectText.text = Utils.NumberGroup(_currentValue);
                yield return new WaitForSeconds(0.025f);
                _currentValue += step;
            }
            _currentValue = _targetValue;
            this._effectText.text = Utils.NumberGroup(_currentValue);
            yield return new WaitForSeconds(1);
            Controller.UpdateWinValue(_targetValue);
            Controller.ShowEffectDone();
            HideAllEffect();
        }

        /// <summary>
        /// Jumps the counter to the full win and clears _isPlaying. The running loop leaves at its
        /// next check and still does the final text update, report and hide. The button acts only
        /// while the effect root is shown.
        /// </summary>
        public void OnClickStopEffect()
        {
            if (_effectRoot.activeSelf)
            {
                _currentValue = _targetValue;
                _isPlaying = false;
                if (Controller.IsSuperWin) ShowSuperWin();
            }
        }
    }
}
