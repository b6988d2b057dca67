/*
 * Drives the free-spin popup through three panels: a confirmation panel with a countdown, a
 * progress panel with the spins left, and a result panel with the winnings. Init finds the child
 * objects and wires the buttons, and must run before any other method. Show opens the confirmation
 * panel and starts a countdown; the countdown ending or the confirm button both hand off to the
 * controller's FreeSpinOne. The controller then reports progress through SetFreeRemain and the end
 * through ShowResult. A single coroutine handle is shared by the countdown and the result timer.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Tortanix.Scripts.Manager.Games.VQZ
{
    public class FreeSpinView : VQZBehaviour
    {
        /// <summary>
        /// Child panels found by name under this object; Init hides all three so nothing shows
        /// until Show or SetFreeRemain turns one on.
        /// </summary>
        GameObject m_ObjConfirm;
        GameObject m_ObjProcess;
        GameObject m_ObjResult;

        Text m_TextTotalFree;
        Text m_TextCountDown;
        Text m_TextFreeCount;
        Text m_TextFreeWin;
        Text m_TextTotalWin;

        Button m_BtnConfirm;
        Button m_BtnCancel;
        /// <summary>
        /// Holds whichever timer is running, the countdown or the result delay; every method that
        /// starts or ends a phase stops it first, so at most one runs and an old countdown cannot
        /// fire OnClickConfirm later.
        /// </summary>
        Coroutine m_Coroutine;

        /// <summary>
        /// Seconds left on the start countdown, set to 5 by Show and counted down by
        /// WaitTimeToStartFree.
        /// </summary>
        int m_RealTime;

        /// <summary>
        /// Each lookup throws if a child of the given name is missing, so the prefab layout must
        /// match these paths.
        /// </summary>
        public void Init()
        {
            m_ObjProcess = transform.Find("Process").gameObject;
            m_ObjConfirm = transform.Find("Confirm").gameObject;
            m_ObjResult = transform.Find("Result").gameObject;

            m_TextTotalFree = m_ObjConfirm.transform.Find("TextTotalFreeSpin").GetComponent<Text>();
            m_TextCountDown = m_ObjConfirm.transform.Find("TextTimeText").GetComponent<Text>();
            m_TextFreeCount = m_ObjProcess.transform.Find("TextFreeCount").GetComponent<Text>();
            m_TextFreeWin = m_ObjResult.transform.Find("TextFreeWin").GetComponent<Text>();
            m_TextTotalWin = m_ObjResult.transform.Find("TextTotalWin").GetComponent<Text>();

            m_BtnConfirm = m_ObjConfirm.transform.Find("BtnConfirm").GetComponent<Button>();
            m_BtnCancel = m_ObjResult.transform.Find("BtnCancel").GetComponent<Button>();

            m_ObjConfirm.SetActive(false);
            m_ObjProcess.SetActive(false);
            m_ObjResult.SetActive(false);

            m_BtnConfirm.onClick.AddListener(OnClickConfirm);
            m_BtnCancel.onClick.AddListener(OnClickCancel);
        }

        /// <summary>
        /// The same total goes into both the confirmation text and the progress counter, so the
        /// progress panel starts out showing the full count.
        /// </summary>
        public void Show(int totalFree)
        {
            gameObject.SetActive(true);
            m_ObjConfirm.SetActive(true);
            m_ObjResult.SetActive(false);

            m_TextTotalFree.text = totalFree.ToString();
            m_TextFreeCount.text = totalFree.ToString();

            // Reset before the coroutine restarts, so calling Show again gives a fresh five-second
            // wait.
            m_RealTime = 5;
            if (m_Coroutine != null)
            {
                StopCoroutine(m_Coroutine);
            }
            m_Coroutine = StartCoroutine(WaitTimeToStartFree());
        }

        public void Hide()
        {
            m_ObjResult.SetActive(false);
            gameObject.SetActive(false);
        }

        private void OnClickConfirm()
        {
            m_ObjConfirm.SetActive(false);
            m_ObjProcess.SetActive(true);

            if(m_Coroutine != null)
            {
                StopCoroutine(m_Coroutine);
            }

            // Starts the first free spin; the controller decrements the remaining count and calls
            // SetFreeRemain.
            Controller.FreeSpinOne();
        }

        private void OnClickCancel()
        {
            if(m_Coroutine != null)
            {
                StopCoroutine(m_Coroutine);
            }

            m_ObjProcess.SetActive(false);
            m_ObjResult.SetActive(false);

            gameObject.SetActive(false);
            // Closing the result panel is what ends free-spin mode in the controller.
            Controller.FreeController.StopGame();
        }

        /// <summary>
        /// While the game is minimized only the counter text changes, so the popup stays hidden but
        /// shows the right number when opened.
        /// </summary>
        public void SetFreeRemain(int remain)
        {
            if (!BSingleton<VQZManager>.Instance.IsPlayingMinimize)
            {
                gameObject.SetActive(true);
                m_ObjProcess.SetActive(true);
            }
            m_TextFreeCount.text = remain.ToString();
        }

        public void ShowResult(int totalFreeSpin, long totalWin)
        {
            // The winnings are credited before the minimize check, so the balance is updated in
            // both branches.
            Controller.UpdateBalance(totalWin);

            if (!BSingleton<VQZManager>.Instance.IsPlayingMinimize)
            {
                m_ObjProcess.SetActive(false);
                m_ObjResult.SetActive(true);

                // The text object named TextTotalWin gets the spin count and TextFreeWin gets the
                // grouped money amount.
                m_TextTotalWin.text = "+"+totalFreeSpin + " FREE SPINS";
                m_TextFreeWin.text = Utils.NumberGroup(totalWin);

                if(m_Coroutine != null)
                {
                    StopCoroutine(m_Coroutine);
                }
                m_Coroutine = StartCoroutine(WaitTimeToStopFreeGame());
            }
            else
            {
                // When minimized there is no result screen; free-spin mode stops at once instead
                // of after the three-second delay.
                Controller.FreeController.StopGame();
            }
        }

        /// <summary>
        /// Leaves the result on screen for three seconds, then closes the popup and ends free-spin
        /// mode, the same steps as the cancel button.
        /// </summary>
        IEnumerator WaitTimeToStopFreeGame()
        {
            yield return new WaitForSeconds(3);
            m_ObjResult.SetActive(false);
            gameObject.SetActive(false);
            Controller.FreeController.StopGame();
        }

        /// <summary>
        /// With m_RealTime at 5, the text reads 4 after the first second, then 3, 2, 1, and after
        /// five seconds reads 0 and confirms automatically; the guard on the decrement keeps the
        /// value from going below zero.
        /// </summary>
        IEnumerator WaitTimeToStartFree()
        {
            while (true)
            {
                yield return new WaitForSeconds(1);
                if (m_RealTime >= 1)
                {
                    m_RealTime--;
                }
                m_TextCountDown.text = "START GAME AFTER " + m_RealTime + " SECONDS...";
                if (m_RealTime <= 0)
                {
                    OnClickConfirm();
                    yield break;
                }
            }
        }
    }
}
