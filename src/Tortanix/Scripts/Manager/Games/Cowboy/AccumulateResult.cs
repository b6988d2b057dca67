/*
 * Shows the accumulate reward panel. Init finds the "ResultAfterSpin" panel, its two texts and its
 * OK button, and must run before Show or Hide. Show does nothing while CowboyManager is minimized.
 * Hide, which the OK button calls, clears the texts and turns off only the inner panel, so this
 * object stays active.
 */
using UnityEngine;
using UnityEngine.UI;
using Tortanix.Scripts.Services;

namespace Tortanix.Scripts.Manager.Games.Cowboy
{
    public class AccumulateResult : MonoBehaviour
    {
        private GameObject _resultPanel;
        private Text _prizeText;
        private Text _valueText;
        private Button _okBtn;
        public void Init()
        {
            _resultPanel = transform.Find("ResultAfterSpin").gameObject;
            _prizeText = _resultPanel.transform.Find("Content/prize-value-text").GetComponent<Text>();
            _valueText = _resultPanel.transform.Find("Content/value-text").GetComponent<Text>();
            _okBtn = _resultPanel.transform.Find("Content/BtnOk").GetComponent<Button>();
            _okBtn.onClick.AddListener(Btnok);
        }
        public void Show(long prizeValue, long money, int accumulateRate)
        {
            if (CowboyManager.Instance.IsPlayingMinimize) return;
            gameObject.SetActive(true);
            _resultPanel.SetActive(true);
            _prizeText.text = Utils.NumberGroup(prizeValue);
            // A revenue of 5000 and a rate of 3 show 5000 in grouped form followed by " x 3".
            _valueText.text = Utils.NumberGroup(money) + " x " + accumulateRate;
        }

        public void Hide()
        {
            _prizeText.text = string.Empty;
            _valueText.text = string.Empty;
            _resultPanel.SetActive(false);
        }

        private void Btnok()
        {
            Hide();
        }
    }
}
