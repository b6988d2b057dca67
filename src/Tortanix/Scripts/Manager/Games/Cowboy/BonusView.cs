/*
 * Runs the on-screen part of the bonus round in two stages, a pick among three hats and then shots
 * at twelve targets. Show stores the prize list and the accepted prize, then starts a 15-second
 * countdown that asks the controller to pick everything if the player does nothing. Clicking a hat
 * tells the controller which turn it is, and ResultBonus reveals the hats before the target board
 * appears. Each target shot adds the next list value to the running total. The countdown and the
 * result panel's auto-close share one coroutine handle, so starting one stops the other.
 */
namespace Tortanix.Scripts.Manager.Games.Cowboy
{
    using UnityEngine;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine.UI;

    public class BonusView : CowboyBehaviour
    {
        private GameObject m_BonusFrame;
        private GameObject m_BonusHats;
        private GameObject m_BonusRockbull;
        private GameObject m_BonusTotals;
        private GameObject m_ResultTotal;
        private Text m_TxtWin;
        private Text m_TxtWinResule;
        private Text m_TxtResultAll;
        private Button m_ButtonStart;
        private Button m_ButtonCloseResult;
        private Button m_ButtonAutoEvent;
        private Text m_TxtTime;
        /// <summary>
        /// Twelve target buttons, filled from children named "Target1" to "Target12"; a target's
        /// array index is the value passed to OnClickRockBull.
        /// </summary>
        private readonly BonusRockBull[] m_BonusItems = new BonusRockBull[12];
        /// <summary>
        /// Prize values handed out in order, one per target shot; Show stores the caller's list
        /// itself rather than a copy.
        /// </summary>
        private List<long> m_ListItems = new List<long>();
        private readonly BonusHat[] m_BonusHatItems = new BonusHat[3];
        private float m_FAcceptPrize;
        private int m_iDealer;//Cua nào
        /// <summary>
        /// Read position in m_ListItems and the turn counter: OnClickHat raises it, ResultBonus
        /// overwrites it with the turn it is given, and SetBonusItemPrize moves it forward after
        /// each shot.
        /// </summary>
        private int m_i;
        private int m_iCountItems;
        private long m_LResultAll;//Tổng tiền win
        private int m_lIcowboy;//click Hat
        private int m_lIrockbull;//click rockbull
        public Sprite[] SprShirt;
        /// <summary>
        /// Values shown under the two hats that were not chosen, set by Assign; only entries 1 and
        /// 2 are read there.
        /// </summary>
        private int[] arangeBonus = new int[3];
        private bool m_bAuto;
        /// <summary>
        /// Seconds left on the auto-pick countdown; Show sets it to 15 and CountDownAuto counts it
        /// down.
        /// </summary>
        private float m_fTimeAuto;
        /// <summary>
        /// One handle for whichever timer coroutine is running, either the auto-pick countdown or
        /// the result auto-close, so a new one can stop the last.
        /// </summary>
        private Coroutine countdownCoroutine;
        private AnimationControl m_animFrame;

        private const string BONUS_FRAME = "Frame";
        private const string BONUS_HATS = "Hats";
        private const string BONUS_TOTALS = "Totals";
        private const string SHIRT_ITEM = "Hat";
        private const string RESULT_TOTAL = "ResultTotal";
        private const string ROCK_BULL = "RockBull";
        private const string ROCKBULL_ITEM = "Target";
        private const string FRAME_ITEM = "FrameLogo";
        private const string LABEL_WIN = "TxtWin";
        private const string LABEL_WIN_RESULTS = "TxtWinResult";
        private const string LABEL_WIN_RESULT_ALL = "TxtResultAll";
        private const string LABEL_COUNTDOWN = "TxtTime";
        private const string BUTTONSTART = "BtnStart";
        private const string BUTTONSTOP = "BtnClose";
        private const string BUTTONAUTO_EVENT = "BtnAuto";


        public void Init()
        {
            m_BonusFrame = this.transform.Find(BONUS_FRAME).gameObject;
            m_BonusHats = this.transform.Find(BONUS_HATS).gameObject;

            m_BonusTotals = this.transform.Find(BONUS_TOTALS).gameObject;
            // Checked before the arrays are filled, so a repeat Init looks up the child objects
            // again but adds no second set of click listeners.
            bool firstInit = this.m_BonusHatItems[0] == null;
            if (this.m_BonusHatItems[0] == null)
            {
                for (int i = 0; i < 3; i++)
                {
                    // Hats are found as "Hat1" to "Hat3", so array slot i matches the index the
                    // click listeners below pass to OnClickHat.
                    this.m_BonusHatItems[i] = m_BonusHats.transform.Find(SHIRT_ITEM + (i + 1)).GetComponent<BonusHat>();
                    this.m_BonusHatItems[i].Init();
                }
            }

            m_ResultTotal = this.transform.Find(RESULT_TOTAL).gameObject;
            m_BonusRockbull = m_BonusTotals.transform.Find(ROCK_BULL).gameObject;

            if (this.m_BonusItems[0] == null)
            {
                for (int i = 0; i < m_BonusItems.Length; i++)
                {
                    this.m_BonusItems[i] = m_BonusRockbull.transform.Find(ROCKBULL_ITEM + (i + 1)).GetComponent<BonusRockBull>();
                    this.m_BonusItems[i].Init();
                }
            }
            m_animFrame = m_BonusTotals.transform.Find(FRAME_ITEM).GetComponent<AnimationControl>();
            m_TxtWin = m_BonusTotals.transform.Find(LABEL_WIN).GetComponent<Text>();
            m_TxtWinResule = m_BonusTotals.transform.Find(LABEL_WIN_RESULTS).GetComponent<Text>();
            m_TxtResultAll = m_ResultTotal.transform.Find(LABEL_WIN_RESULT_ALL).GetComponent<Text>();
            m_TxtTime = m_BonusFrame.transform.Find(LABEL_COUNTDOWN).GetComponent<Text>();
            m_ButtonStart = m_BonusFrame.transform.Find(BUTTONSTART).GetComponent<Button>();
            m_ButtonCloseResult = m_ResultTotal.transform.Find(BUTTONSTOP).GetComponent<Button>();
            m_ButtonAutoEvent = this.transform.Find(BUTTONAUTO_EVENT).GetComponent<Button>();

            if (firstInit)
            {
                this.m_BonusHatItems[0].GetComponent<Button>().onClick.AddListener(() => { this.OnClickHat(0); });
                this.m_BonusHatItems[1].GetComponent<Button>().onClick.AddListener(() => { this.OnClickHat(1); });
                this.m_BonusHatItems[2].GetComponent<Button>().onClick.AddListener(() => { this.OnClickHat(2); });


                for (int i = 0; i < m_BonusItems.Length; i++)
                {
                    // Copies the loop counter, because a lambda that captured i would read its
                    // final value of 12 and call OnClickRockBull(12) from every target.
                    int m = i;
                    this.m_BonusItems[i].GetComponent<Button>().onClick.AddListener(() => { this.OnClickRockBull(m); });
                }

                this.m_ButtonStart.onClick.AddListener(OnClickStart);
                this.m_ButtonCloseResult.onClick.AddListener(OnClickStop);
                this.m_ButtonAutoEvent.onClick.AddListener(OnClickAutoPick);
            }

        }

        // show bonus game
        public void Show(List<long> list, float res)
        {
            this.gameObject.SetActive(true);
            m_BonusFrame.SetActive(true);
            // Starts the intro sounds without waiting; the rest of Show runs in the same frame.
            StartCoroutine(StartBonus());
            this.m_ListItems = list;
            this.m_FAcceptPrize = res;

            // Keeps CountDownAuto's loop running until OnClickStart clears it.
            this.m_bAuto = true;
            m_fTimeAuto = 15;
            // Stops any timer still running from an earlier round or result panel so that two
            // countdowns never change m_fTimeAuto at once.
            if (countdownCoroutine != null)
            {
                StopCoroutine(countdownCoroutine);
            }
            countdownCoroutine = StartCoroutine(CountDownAuto());

            this.m_i = 0;
            // Caps the number of target shots at the size of the prize list; for example, a 4-item
            // list allows four shots that add value.
            this.m_iCountItems = this.m_ListItems.Count;
            this.m_LResultAll = 0;
            m_BonusFrame.SetActive(true);
            this.m_TxtWin.text = "WIN : " + this.m_FAcceptPrize;
        }

        private IEnumerator StartBonus()
        {
            SoundManager.Instance.PlaySoundBonusStart();
            yield return new WaitForSeconds(1f);
            SoundManager.Instance.PlaySoundBonusShoot();

        }

        public void Hide()
        {
            this.gameObject.SetActive(false);
        }

        public void OnClickStart()
        {
            // Ends the auto-pick loop once its current one-second wait finishes, so the timeout
            // does not fire after the player has started.
            m_bAuto = false;
            m_BonusFrame.SetActive(false);
            m_BonusHats.SetActive(true);
            m_BonusTotals.SetActive(false);
            OpenButtonHat();
        }

        //reset sate bonus

        public void Reset()
        {
            m_TxtTime.text = "";
            // Resets the win label, which ShowTxtWin later changes to the grouped running total.
            m_TxtWinResule.text = "1,0";

            // Only resets targets after Init has filled the array and while the target board is
            // showing.
            if (this.m_BonusItems[0] != null && m_BonusTotals.activeSelf)
            {
                for (int i = 0; i < m_BonusItems.Length; i++)
                {
                    m_BonusItems[i].Reset();
                }
            }
        }

        public void OnClickHat(int i)
        {
            // Recorded so that Assign knows which hat to open as the chosen one once the result
            // arrives.
            m_lIcowboy = i;
            m_i++;
            // The reveal does not happen here; it waits for ResultBonus, which also disables the
            // hats.
            Controller.BonusController.PlayBonus(m_i);
        }

        public void OnClickRockBull(int i)
        {
            m_lIrockbull = i;
            // Once every list value has been given out, further shots only play the sound and
            // animation and add nothing.
            if (m_i < m_iCountItems)
            {
                SetBonusItemPrize();
            }
            SoundManager.Instance.PlaySoundBonusGun();
            m_animFrame.Play("Frame_LogoBonus_Gun");
        }

        /// <summary>
        /// prizeId selects the set of values for the other hats in Assign, and turn replaces m_i.
        /// </summary>
        public void ResultBonus(int turn, int prizeId)
        {
            m_iDealer = prizeId;
            m_i = turn;
            CloseButtonHat();
            Assign();
        }

        public void SetBonusItemPrize()
        {
            // m_i is the index of the next unused value; OnClickRockBull's check keeps it below
            // the list count.
            m_BonusItems[m_lIrockbull].SetPrize(m_ListItems[m_i], m_FAcceptPrize);
            m_LResultAll += m_ListItems[m_i];
            // The label is refreshed one second later, so quick shots in a row each start their
            // own delayed update, and every update shows the total at the time it runs.
            StartCoroutine(ShowTxtWin());
            if (m_i < m_iCountItems)
            {
                m_i++;
            }
        }
        IEnumerator ShowTxtWin()
        {
            yield return new WaitForSeconds(1);
            m_TxtWinResule.text = Utils.NumberGroup(m_LResultAll);
            m_animFrame.Play("Frame_TxtLogoBonus_Change");
        }

        private void CloseButtonRockBull()
        {
            for (int i = 0; i < m_BonusItems.Length; i++)
            {
                m_BonusItems[i].GetComponent<Button>().interactable = false;
            }
        }

        private void OpenButtonRockBull()
        {
            for (int i = 0; i < m_BonusItems.Length; i++)
            {
                // Targets that are already open stay disabled, so only targets not yet shot become
                // clickable again.
                if (!m_BonusItems[i].IsOpen)
                {
                    m_BonusItems[i].GetComponent<Button>().interactable = true;
                }
            }
        }

        private void CloseButtonHat()
        {
            m_BonusHatItems[0].GetComponent<Button>().interactable = false;
            m_BonusHatItems[1].GetComponent<Button>().interactable = false;
            m_BonusHatItems[2].GetComponent<Button>().interactable = false;
        }

        private void OpenButtonHat()
        {
            m_BonusHatItems[0].GetComponent<Button>().interactable = true;
            m_BonusHatItems[1].GetComponent<Button>().interactable = true;
            m_BonusHatItems[2].GetComponent<Button>().interactable = true;
        }

        private void Assign()
        {
            //xx : 28 - 29 - 30
            if (m_iDealer == 28)
            {
                // m_FAcceptPrize is a float compared exactly against whole numbers; for id 28, any
                // value other than 3 or 4 falls through to {5, 4, 3}.
                if (this.m_FAcceptPrize == 3)
                {
                    arangeBonus[0] = 3;
                    arangeBonus[1] = 4;
                    arangeBonus[2] = 5;
                }
                else if (this.m_FAcceptPrize == 4)
                {
                    arangeBonus[0] = 4;
                    arangeBonus[1] = 3;
                    arangeBonus[2] = 5;
                }
                else
                {
                    arangeBonus[0] = 5;
                    arangeBonus[1] = 4;
                    arangeBonus[2] = 3;
                }
            }
            else if (m_iDealer == 29)
            {
                if (this.m_FAcceptPrize == 2)
                {
                    arangeBonus[0] = 2;
                    arangeBonus[1] = 4;
                    arangeBonus[2] = 3;
                }
                else if (this.m_FAcceptPrize == 3)
                {
                    arangeBonus[0] = 3;
                    arangeBonus[1] = 2;
                    arangeBonus[2] = 4;
                }
                else
                {
                    arangeBonus[0] = 4;
                    arangeBonus[1] = 2;
                    arangeBonus[2] = 3;
                }
            }
            else if (m_iDealer == 30)
            {
                if (this.m_FAcceptPrize == 1)
                {
                    arangeBonus[0] = 1;
                    arangeBonus[1] = 3;
                    arangeBonus[2] = 2;
                }
                else if (this.m_FAcceptPrize == 2)
                {
                    arangeBonus[0] = 2;
                    arangeBonus[1] = 3;
                    arangeBonus[2] = 1;
                }
                else
                {
                    arangeBonus[0] = 3;
                    arangeBonus[1] = 1;
                    arangeBonus[2] = 2;
                }
            }
            // The chosen hat shows the accepted prize cast to int. The other two, taken in index
            // order, show arangeBonus[1] and [2]. With hat 1 chosen, hat 0 gets [1] and hat 2 gets
            // [2].
            if (m_lIcowboy == 0)
            {
                m_BonusHatItems[0].OpenChose((int)this.m_FAcceptPrize);
                m_BonusHatItems[1].Open(arangeBonus[1]);
                m_BonusHatItems[2].Open(arangeBonus[2]);
            }
            else if (m_lIcowboy == 1)
            {
                m_BonusHatItems[1].OpenChose((int)this.m_FAcceptPrize);
                m_BonusHatItems[0].Open(arangeBonus[1]);
                m_BonusHatItems[2].Open(arangeBonus[2]);
            }
            else if (m_lIcowboy == 2)
            {
                m_BonusHatItems[2].OpenChose((int)this.m_FAcceptPrize);
                m_BonusHatItems[0].Open(arangeBonus[1]);
                m_BonusHatItems[1].Open(arangeBonus[2]);
            }
            SoundManager.Instance.PlaySoundBonusHat();
            // After a 2-second delay the hats are cleared and the target board is shown.
            StartCoroutine(IEActiveBonus());
        }

        //show result

        public void ShowResultAll(long res)
        {
            this.m_LResultAll = res;
            // Reset runs while the target board is still active, so the targets are cleared too.
            Reset();
            this.m_ResultTotal.SetActive(true);
            m_TxtResultAll.text = Utils.NumberGroup(this.m_LResultAll.ToString());
            SoundManager.Instance.PlaySoundBonusHat();
            if (countdownCoroutine != null)
            {
                StopCoroutine(countdownCoroutine);
            }
            // Replaces the auto-pick timer with a 3-second auto-close of the result panel.
            countdownCoroutine = StartCoroutine(CountTimeAuto());

        }

        // Check stop bonus

        IEnumerator CountTimeAuto()
        {
            yield return new WaitForSeconds(3f);
            // If the player has already closed the result panel with its button, the view is
            // inactive, so this check fails and StopBonusgame does not run a second time.
            if (m_ResultTotal.activeInHierarchy)
            {
                StopBonusgame();
            }
        }

        // auto pick countdown

        private IEnumerator CountDownAuto()
        {
            while (m_bAuto)
            {
                yield return new WaitForSeconds(1f);
                // Keeps the counter from going below zero; starting at 15, it shows 14 after the
                // first second and reaches 0 after fifteen seconds.
                if (m_fTimeAuto >= 1)
                {
                    m_fTimeAuto--;
                }
                m_TxtTime.text = "" + m_fTimeAuto + "";
                if (m_fTimeAuto <= 0)
                {
                    // Hands the remaining picks to the controller once time runs out, then leaves
                    // the loop so it is requested only once.
                    Controller.BonusController.PlayBonusAll();
                    break;
                }
            }
        }

        //exit bonus

        private void OnClickStop()
        {
            if (countdownCoroutine != null)
            {
                StopCoroutine(countdownCoroutine);
            }
            StopBonusgame();
        }

        //auto pick

        private void OnClickAutoPick()
        {
            Controller.BonusController.PlayBonusAll();
        }

        //stop bonus

        public void StopBonusgame()
        {
            if (countdownCoroutine != null)
            {
                StopCoroutine(countdownCoroutine);
            }
            // Tells the controller to stop the round before refreshing the balance, then hides the
            // result panel and the whole view.
            Controller.BonusController.StopGame();
            Controller.UpdateBalance();
            m_ResultTotal.SetActive(false);
            this.gameObject.SetActive(false);

        }

        /// <summary>
        /// Values under 10000 are grouped only. Larger values are counted in whole thousands,
        /// grouped, with "k" added: 125000 becomes "125k" and 1250000 "1.250k".
        /// </summary>
        public string FormatMoney(long money)
        {
            if (money < 10000)
            {
                return Utils.NumberGroup(money.ToString());
            }
            // Integer division drops the remainder, so 125900 also shows as "125k".
            return (Utils.NumberGroup((money / 1000).ToString()) + "k");
        }

        private IEnumerator IEActiveBonus()
        {
            yield return new WaitForSeconds(2);
            {
                for (int i = 0; i < 3; i++)
                {
                    m_BonusHatItems[i].Reset();
                }
                // The hats are reset before the target board is shown, so the hat values from
                // Assign are cleared first.
                m_BonusTotals.SetActive(true);
            }
        }

        private IEnumerator CountTimeAutomation()
        {
            yield return new WaitForSeconds(2);
            // Re-enables targets that have not been shot, clears the labels and the board, and
            // shows the stored total on the result panel after two seconds.
            OpenButtonRockBull();
            Reset();
            m_ResultTotal.SetActive(true);
            m_TxtResultAll.text = Utils.NumberGroup(m_LResultAll.ToString());
            SoundManager.Instance.PlaySoundBonusHat();
        }

    }
}
