/*
 * One hat in a pick-a-hat bonus. Init caches the animator and text. The picked hat plays
 * "hat_show" and the others "hat_close", both showing the prize with a "+" prefix. Selected shows
 * the money label, and Reset hides it and clears the text.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Tortanix.Scripts.Manager.Games.Cowboy
{
    public class BonusHat : MonoBehaviour
    {

        #region Fields

        private Text _prize;
        private GameObject _txtContainer;
        private AnimationControl _anim;

        #endregion

        #region Init

        /// <summary>
        /// Must run before any other method, since they all use these cached references.
        /// </summary>
        public void Init()
        {
            _anim = gameObject.GetComponent<AnimationControl>();
            _prize = transform.Find("txtMoney").GetComponent<Text>();
            _txtContainer = transform.Find("Hat_btn_money").gameObject;
        }

        #endregion

        #region Method

        public void Selected()
        {
            _txtContainer.SetActive(true);
        }

        public void OpenChose(int prize)
        {
            _anim.Play("hat_show");
            // The prize is shown as "+" followed by the plain integer, without digit grouping.
            _prize.text = "+" + prize;
        }

        public void Open(int prize)
        {
            _anim.Play("hat_close");
            _prize.text = "+" + prize;
        }

        public void Reset()
        {
            _txtContainer.SetActive(false);
            _prize.text = string.Empty;
            _anim.Stop();
        }

        #endregion


    }
}
