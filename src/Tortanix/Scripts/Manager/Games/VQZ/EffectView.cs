/*
 * Shows the big-win, super-win and jackpot overlays and animates their amounts. Init must run
 * first, because it caches every panel, image and text by child path and hooks the summary button.
 * ShowBigwin counts the shown win up in a coroutine and switches to the super-win panel past a
 * multiple of the base amount. It then reports the final win and effect completion to Controller
 * and hides. The Server variants show the final amount at once and hide after two seconds, and the
 * jackpot paths pick a panel from a type id and count the amount up through TextNumberHelper.
 * HideAllEffect, also run on each GameController.OnStartSpin while the view is enabled, stops an
 * unfinished count and hands its final win to Controller before resetting the overlays.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

namespace Tortanix.Scripts.Manager.Games.VQZ
{
    public class EffectView : VQZBehaviour
    {
        private GameObject _goParentEffectBigwin;
        private GameObject _goBigwin;
        private GameObject _goSuperwin;
        private GameObject _goParentEffectJackpot;
        private GameObject _goNormalJackpot;
        private GameObject _goVipNativeJackpot;
        private GameObject _goSuperJackpot;
        private Image _imgNormalJackpot;
        private Image _imgVipNativeJackpot1;
        private Image _imgVipNativeJackpot2;
        /// <summary>
        /// Digit sprites indexed by digit value; CheckTypeShow reads indexes 0 to 9, so the array
        /// needs at least ten entries.
        /// </summary>
        public Sprite[] _spriteNumber;
        private TextNumberHelper _txtJackpot;
        private Text _txtWinValue;
        /// <summary>
        /// Stop flag for the count-up loop, cleared by OnButtonSummary, HideAllEffect and the
        /// loop's own ending.
        /// </summary>
        private bool _isCounting = false;
        /// <summary>
        /// _winCountCurrent is the final amount the count-up ends on; _winCountTarget is the base
        /// amount whose multiples set the count-up thresholds.
        /// </summary>
        private long _winCountCurrent;
        private long _winCountTarget;
        private long _currentWinShow;
        private long _total;
        private bool _isRuning;
        private AnimationControl AnimationControl;
        private Button _btnSummary;
        /// <summary>
        /// Non-null while a big-win count is running, which tells HideAllEffect it has an
        /// unfinished count to settle.
        /// </summary>
        private Coroutine _increaseTextWinRoutine;

        public void Init()
        {
            _goParentEffectBigwin = this.transform.Find("EffectBigwin").gameObject;
            _goBigwin = _goParentEffectBigwin.transform.Find("_bigwin").gameObject;
            _goSuperwin = _goParentEffectBigwin.transform.Find("_superwin").gameObject;
            _goParentEffectJackpot = this.transform.Find("EffectJackpot").gameObject;
            _goNormalJackpot = _goParentEffectJackpot.transform.Find("_normal").gameObject;
            _goVipNativeJackpot = _goParentEffectJackpot.transform.Find("_vipNative").gameObject;
            _goSuperJackpot = _goParentEffectJackpot.transform.Find("_super").gameObject;
            // _imgNormalJackpot is the digit image on the _vipNative panel; the next two are the
            // left and right digits on the _super panel.
            _imgNormalJackpot = _goVipNativeJackpot.transform.Find("_num").GetComponent<Image>();
            _imgVipNativeJackpot1 = _goSuperJackpot.transform.Find("_numLeft").GetComponent<Image>();
            _imgVipNativeJackpot2 = _goSuperJackpot.transform.Find("_numRight").GetComponent<Image>();
            // The counter component is added here rather than looked up, so each call to Init
            // attaches another one.
            _txtJackpot = _goParentEffectJackpot.transform.Find("_winValue").gameObject.AddComponent<TextNumberHelper>();
            _txtWinValue = _goParentEffectBigwin.transform.Find("_txtWinValue").GetComponent<Text>();
            _btnSummary = _goParentEffectBigwin.transform.Find("_btnSummary").GetComponent<Button>();
            _btnSummary.onClick.AddListener(OnButtonSummary);

            AnimationControl = _goParentEffectBigwin.GetComponent<AnimationControl>();
        }
        
        void OnEnable()
        {
            // Subscribed only while enabled and removed in OnDisable, so a disabled view leaves no
            // handler on the static event.
            GameController.OnStartSpin += HideAllEffect;
        }

        void OnDisable()
        {
            GameController.OnStartSpin -= HideAllEffect;
        }

        #region BIGWIN SUPERWIN

        /// <summary>
        /// winCountTemp is the final amount and winCountTargetTemp the base amount; the displayed
        /// count starts from zero, not from winCountTemp.
        /// </summary>
        public void ShowBigwin(long winCountTemp, long winCountTargetTemp)
        {
            _winCountCurrent = winCountTemp;
            _winCountTarget = winCountTargetTemp;
            _isCounting = true;
            _goParentEffectBigwin.SetActive(true);
            _goBigwin.SetActive(true);
            AnimationControl.Play("EffectBigwin/_anim_Bigwin");
            BSingleton<SoundManager>.Instance.PlaySoundBigwin();
            StartIncreaseTextWin();
        }
        
        public void ShowSuperWin()
        {
            // The guard lets the count-up loop call this on every tick while starting the
            // animation and sound only once per showing.
            if (!_goSuperwin.activeInHierarchy)
            {
                _goParentEffectBigwin.SetActive(true);
                _goBigwin.SetActive(false);
                _goSuperwin.SetActive(true);
                AnimationControl.Play("EffectBigwin/_anim_Superwin");
                BSingleton<SoundManager>.Instance.PlaySoundSuperwin();
            }
        }

        /// <summary>
        /// Shows the final amount at once, with no count-up; unlike ShowBigwin, this path never
        /// calls Controller.UpdateWinValue or ShowEffectDone, because HideAllEffect finds no
        /// running count.
        /// </summary>
        public void ShowBigwinServer(long winCountTarget)
        {
            _winCountCurrent = winCountTarget;
            StartCoroutine(ShowBigwinServer());
        }

        IEnumerator ShowBigwinServer()
        {
            _goParentEffectBigwin.SetActive(true);
            _goBigwin.SetActive(true);
            AnimationControl.Play("EffectBigwin/_anim_Bigwin");
            _txtWinValue.text = Utils.NumberGroup(_winCountCurrent);
            BSingleton<SoundManager>.Instance.PlaySoundBigwin();
            yield return new WaitForSeconds(2f);
            HideAllEffect();
        }
        
        public void ShowSuperwinServer(long winCountTarget)
        {
            _winCountCurrent = winCountTarget;
            StartCoroutine(ShowSuperwinServer());
        }

        IEnumerator ShowSuperwinServer()
        {
            _goParentEffectBigwin.SetActive(true);
            _goBigwin.SetActive(false);
            _goSuperwin.SetActive(true);
            AnimationControl.Play("EffectBigwin/_anim_Superwin");
            _txtWinValue.text = Utils.NumberGroup(_winCountCurrent);
            BSingleton<SoundManager>.Instance.PlaySoundSuperwin();
            yield return new WaitForSeconds(2f);
            HideAllEffect();
        }
        #endregion

        #region JACKPOT
        public void ShowJackpot(long value, int id)
        {
            _total = value;
            StartCoroutine(OnShowJackpot(id));
        }

        /// <summary>
        /// Waits one second before the panel appears, then shows it for seven seconds before
        /// telling Controller the effect is done. The server variant below appears at once, stays
        /// two seconds and does not notify Controller.
        /// </summary>
        IEnumerator OnShowJackpot(int id)
        {
            yield return new WaitForSeconds(1f);
            _goParentEffectJackpot.SetActive(true);
            CheckTypeShow(id);
            OnIncreaseTextJackpot(_total, _txtJackpot);
            BSingleton<SoundManager>.Instance.PlaySoundJackpot();
            yield return new WaitForSeconds(7);
            Controller.ShowEffectDone();
            HideJackpot();
        }

        public void ShowJackpotServer(long value, int typeJackpot)
        {
            _total = value;
            StartCoroutine(OnShowJackpotServer(typeJackpot));
        }

        IEnumerator OnShowJackpotServer(int typeJackpot)
        {
            _goParentEffectJackpot.SetActive(true);
            CheckTypeShow(typeJackpot);
            OnIncreaseTextJackpot(_total, _txtJackpot);
            BSingleton<SoundManager>.Instance.PlaySoundJackpot();
            yield return new WaitForSeconds(2);
            HideJackpot();
        }
        
        public void HideJackpot()
        {
            _txtJackpot.SetToNull();
            _goParentEffectJackpot.SetActive(false);
        }

        void OnIncreaseTextJackpot(long value, TextNumberHelper totalMoney)
        {
            totalMoney.IncreaseFromZeroTo(value, 2);
        }
        #endregion

        //ẩn hết textNumber và effect
        public void HideAllEffect()
        {
            // An unfinished count-up is stopped here, and its final amount is passed to Controller
            // so it is not lost. The normal ending of OnIncreaseTextWin nulls the handle first, so
            // the amount is never reported twice.
            if (_increaseTextWinRoutine != null)
            {
                StopCoroutine(_increaseTextWinRoutine);
                _increaseTextWinRoutine = null;
                _isCounting = false;
                Controller.UpdateWinValue(_winCountCurrent);
            }
            _winCountCurrent = 0;
            _total = 0;
            _goSuperwin.SetActive(false);
            _goBigwin.SetActive(false);
            _goParentEffectBigwin.SetActive(false);
            _goParentEffectJackpot.SetActive(false);
            _txtWinValue.text = string.Empty;
        }

        private void StartIncreaseTextWin()
        {
            _increaseTextWinRoutine = StartCoroutine(OnIncreaseTextWin());
        }

        /// <summary>
        /// Counts _currentWinShow up every 0.025 s. Below 80 times the base amount, the step is
        /// 80·base/60, about 1.5 s of ticks. After that the step becomes final/60, and from 150
        /// times base it switches to super-win and enlarges the text. Example: base 100, final
        /// 20000: the step is 133 (integer division) until the shown amount reaches 8000, then 333.
        /// Super-win starts from 15000, and the count stops once it reaches 20000.
        /// </summary>
        IEnumerator OnIncreaseTextWin()
        {
            _currentWinShow = 0;
            long temp = (80 * _winCountTarget) / 60;
            // When _isCounting goes false (summary button), the loop ends early and the amount
            // snaps to the final value below.
            while (_currentWinShow < _winCountCurrent && _isCounting)
            {
                if (_currentWinShow < 80 * _winCountTarget)
                {
                    this._txtWinValue.transform.localScale = new Vector3(1f, 1f, 1f);
                }
                else
                {
                    temp = _winCountCurrent / 60;
                    if (_currentWinShow >= 150 * _winCountTarget)
                    {
                        ShowSuperWin();
                        this._txtWinValue.transform.localScale = new Vector3(1.2f, 1.2f, 1f);
                    }
                }
                _txtWinValue.text = Utils.NumberGroup(_currentWinShow);
                yield return new WaitForSeconds(0.025f);
                _currentWinShow += temp;
            }
            // Replaces any overshoot from the last step with the exact final amount.
            _currentWinShow = _winCountCurrent;
            _isCounting = false;
            _txtWinValue.text = Utils.NumberGroup(_currentWinShow);
            yield return new WaitForSeconds(1f);
            // Cleared before HideAllEffect, so that call neither stops this coroutine nor reports
            // the win a second time.
            _increaseTextWinRoutine = null;
            Controller.UpdateWinValue(_winCountCurrent);
            Controller.ShowEffectDone();
            HideAllEffect();
        }


        /// <summary>
        /// Type 1 shows the normal panel. Types 2 to 9 show the _vipNative panel with that digit.
        /// Types 10 to 20 show the _super panel with tens and ones digits, e.g. 14 gives sprites 1
        /// and 4. Any other value changes no panel, leaving whichever was last active.
        /// </summary>
        void CheckTypeShow(int typeJackpot)
        {
            if (typeJackpot == 1)
            {
                _goNormalJackpot.SetActive(true);
                _goVipNativeJackpot.SetActive(false);
                _goSuperJackpot.SetActive(false);
            }
            else if (typeJackpot >= 2 && typeJackpot <= 9)
            {
                _goNormalJackpot.SetActive(false);
                _goVipNativeJackpot.SetActive(true);
                _goSuperJackpot.SetActive(false);
                _imgNormalJackpot.sprite = _spriteNumber[typeJackpot];
            }
            else if (typeJackpot >= 10 && typeJackpot <= 20)
            {
                _goNormalJackpot.SetActive(false);
                _goVipNativeJackpot.SetActive(false);
                _goSuperJackpot.SetActive(true);
                int temp1 = typeJackpot / 10;
                int temp2 = typeJackpot % 10;
                _imgVipNativeJackpot1.sprite = _spriteNumber[temp1];
                _imgVipNativeJackpot2.sprite = _spriteNumber[temp2];
            }
        }

        /// <summary>
        /// Skips the count-up. With the final amount copied to _currentWinShow and _isCounting
        /// false, the loop exits at its next check and the normal ending runs. Super-win is shown
        /// here directly because the loop's 150× check no longer runs.
        /// </summary>
        private void OnButtonSummary()
        {
            if (_goParentEffectBigwin.activeSelf)
            {
                _currentWinShow = _winCountCurrent;
                _isCounting = false;
                if (Controller.IsSuperWin)
                {
                    ShowSuperWin();
                }
            }
        }
    }
}
