/*
 * One target in the shooting bonus. SetPrize writes the prize, reduced by the multiplier, or
 * "LOST" into the text, marks the target open, plays its animation and schedules shot sounds one
 * second later. A losing target also starts BonusController's delayed pick-all. Reset restores the
 * text, the button and the animation.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

namespace Tortanix.Scripts.Manager.Games.Cowboy
{

    public class BonusRockBull : CowboyBehaviour
    {
        #region Fields

        private Text _txtShow;
        private Image _bulletSmoke;
        private AnimationControl _anim;

        /// <summary>
        /// True once SetPrize has opened this target; cleared by Init and Reset.
        /// </summary>
        public bool IsOpen;

        #endregion

        #region Init

        public void Init()
        {
            IsOpen = false;
            _anim = GetComponent<AnimationControl>();
            _txtShow = transform.Find("txtMoney").GetComponent<Text>();
            _bulletSmoke = transform.Find("bullet_smoke").GetComponent<Image>();
        }

        #endregion

        #region Event

        private void OnSelect()
        {
        }
        #endregion

        #region Open
        public void OpenWin()
        {
            IsOpen = true;
            _anim.Play(BonusShootAnim.Win);
            StartCoroutine(OnDelayExcute());
        }

        public void OpenLose()
        {
            IsOpen = true;
            _anim.Play(BonusShootAnim.Win);
            StartCoroutine(OnDelayExcute());
        }

        /// <summary>
        /// Plays the shot and death sounds one second after opening.
        /// </summary>
        private IEnumerator OnDelayExcute()
        {
            yield return new WaitForSeconds(1);
            BSingleton<SoundManager>.Instance.PlaySoundBonusShoot();
            BSingleton<SoundManager>.Instance.PlaySoundBonusDied();
        }

        public void SetPrize(long value, float multiplier)
        {
            if (value > 0)
            {
                // The value is divided by the multiplier and truncated to long: 3000 with
                // multiplier 1.5 shows 2000, and 1000 with 3 shows 333.
                _txtShow.text = Utils.NumberGroup((long)(value / multiplier));
                OpenWin();
            }
            else
            {
                _txtShow.text = "LOST";
                OpenLose();
                // Started on this component, so the 2-second pick-all stops if this object is
                // disabled first.
                StartCoroutine(Controller.BonusController.IePlayBonusAll());
            }
        }

        #endregion

        #region Reset

        public void Reset()
        {
            IsOpen = false;
            _txtShow.text = string.Empty;
            // Makes the target clickable again for the next round.
            GetComponent<Button>().interactable = true;
            _anim.Play(BonusShootAnim.None);
        }

        #endregion
    }
}
