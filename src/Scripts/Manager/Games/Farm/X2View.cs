using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Tortanix.Scripts.Manager.Games.Farm
{
    /// <summary>
    /// The double-up popup: the stake, two cards to pick from and a stop button. A pick that wins
    /// doubles the stake and may be followed by another; a losing pick ends the game after a
    /// moment, and stop ends it keeping the stake.
    /// </summary>
    public class X2View : FarmBehaviour
    {
        public const float LoseTime = 2f;

        private Text _stakeText;
        private Text _resultText;
        private Button _choose1;
        private Button _choose2;
        private Button _stop;

        public void Init()
        {
            _stakeText = transform.Find("TxtStake").GetComponent<Text>();
            _resultText = transform.Find("TxtResult").GetComponent<Text>();
            _choose1 = transform.Find("BtnChoose1").GetComponent<Button>();
            _choose2 = transform.Find("BtnChoose2").GetComponent<Button>();
            _stop = transform.Find("BtnStop").GetComponent<Button>();
            _choose1.onClick.AddListener(() => OnClickChoose(1));
            _choose2.onClick.AddListener(() => OnClickChoose(2));
            _stop.onClick.AddListener(OnClickStop);
        }

        public void Show(long startBetValue)
        {
            gameObject.SetActive(true);
            _stakeText.text = Utils.NumberGroup(startBetValue);
            _resultText.text = string.Empty;
            SetButtons(true);
        }

        /// <summary>
        /// Shows the answer to the pick of the given step: a prize above zero is a win.
        /// </summary>
        public void CheckResult(int step, long prizeValue)
        {
            Controller.UpdateWinValue(prizeValue);
            // Each pick is settled on the server at once; its balances come with the answer.
            Model.ZonBalance = Model.X2Data.ZonBalance;
            Model.ZeniBalance = Model.X2Data.ZeniBalance;
            Controller.UpdateBalance();
            if (prizeValue > 0)
            {
                _stakeText.text = Utils.NumberGroup(prizeValue);
                _resultText.text = "WIN";
                SoundManager.Instance.PlaySoundX2Win();
                SetButtons(true);
            }
            else
            {
                _stakeText.text = "0";
                _resultText.text = "LOSE";
                SoundManager.Instance.PlaySoundX2Lose();
                StartCoroutine(IeLose());
            }
        }

        private void OnClickChoose(int card)
        {
            // The server draws a card, and the pick wins when it is that card.
            SetButtons(false);
            Controller.X2Controller.CallPlayX2(card);
        }

        private void OnClickStop()
        {
            Hide();
        }

        private IEnumerator IeLose()
        {
            SetButtons(false);
            yield return new WaitForSeconds(LoseTime);
            Hide();
        }

        private void Hide()
        {
            gameObject.SetActive(false);
            Controller.X2Controller.Hide();
        }

        private void SetButtons(bool interactable)
        {
            _choose1.interactable = interactable;
            _choose2.interactable = interactable;
            _stop.interactable = interactable;
        }
    }
}
