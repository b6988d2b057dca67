/*
 * Drives the bet panel. It switches between real and trial play, cycles the line count through 1
 * to 25 and cycles a 1-based bet level through five stake values. InitInfo sets the starting line
 * count, bet level and button states, then SetInfo shows them. Each click on a line or bet arrow
 * passes the new value straight to the controller. These arrows work only in real play and show a
 * message otherwise. Closing the panel asks the controller to set the total bet before hiding it.
 */
using Tortanix.Scripts.Manager.Games.Cowboy;

namespace Tortanix.Scripts.Manager.Games.Cowboy
{
    using UnityEngine;
    using UnityEngine.UI;

    public class ChangeBetView : CowboyBehaviour
    {
        private Button changeTrialButton;
        private Button changeRealButton;
        private Button modeRealButton;
        private Button outButton;
        private Text lineTextIGDK;
        private Text labelChangeBetText;
        private Button chanelLineButUp;
        private Button chanelLineButDown;
        private Button chanelBetPointButUp;
        private Button chanelBetPointButDown;
        private int cntLine;
        private int iso;
        /// <summary>
        /// Stakes for bet levels 1 to 5; the level is used minus one as the index, so level 3 shows
        /// 5000.
        /// </summary>
        private readonly long[] arrListBet = { 100, 1000, 5000, 10000, 20000 };

        private const string BUTTON_TRIAL = "BtnZeni";
        private const string BUTTON_REAL = "BtnZon";
        private const string BUTTON_PLAY_REAL = "BtnTrial";
        private const string BUTTON_EXIT = "BtnClose";
        private const string BUTTON_CHANNEL_BET_LINE_UP = "BtnLineUp";
        private const string BUTTON_CHANNEL_BET_LINE_DOWN = "BtnLineDown";
        private const string BUTTON_CHANNEL_BET_POINT_UP = "BtnBetUp";
        private const string BUTTON_CHANNEL_BET_POINT_DOWN = "BtnBetDown";
        private const string TXT_BET_LINE = "TxtLine";
        private const string TXT_GAME_BET = "TxtBet";


        public void Init()
        {
            changeTrialButton = this.transform.Find(BUTTON_TRIAL).GetComponent<Button>();
            changeRealButton = this.transform.Find(BUTTON_REAL).GetComponent<Button>();
            modeRealButton = this.transform.Find(BUTTON_PLAY_REAL).GetComponent<Button>();
            outButton = this.transform.Find(BUTTON_EXIT).GetComponent<Button>();


            chanelLineButUp = this.transform.Find(BUTTON_CHANNEL_BET_LINE_UP).GetComponent<Button>();
            chanelLineButDown = this.transform.Find(BUTTON_CHANNEL_BET_LINE_DOWN).GetComponent<Button>();
            chanelBetPointButUp = this.transform.Find(BUTTON_CHANNEL_BET_POINT_UP).GetComponent<Button>();
            chanelBetPointButDown = this.transform.Find(BUTTON_CHANNEL_BET_POINT_DOWN).GetComponent<Button>();

            lineTextIGDK = this.transform.Find(TXT_BET_LINE).GetComponent<Text>();
            labelChangeBetText = this.transform.Find(TXT_GAME_BET).GetComponent<Text>();

            // handle click

            this.changeRealButton.onClick.AddListener(OnCickInfoReal);
            // Each use of the trial button first checks that it exists, using Unity's object truth
            // test.
            if (this.changeTrialButton)
                this.changeTrialButton.onClick.AddListener(OnClickChangeTrial);

            this.modeRealButton.onClick.AddListener(OnClickModeRealGame);
            this.chanelLineButDown.onClick.AddListener(OnClickTogleLineDown);
            this.chanelLineButUp.onClick.AddListener(OnClickTogleLineUp);
            this.chanelBetPointButDown.onClick.AddListener(OnClickTogleBetDown);
            this.chanelBetPointButUp.onClick.AddListener(OnClickTogleBetUp);
            this.outButton.onClick.AddListener(OnClickOut);
        }

        // show full setid

        public void Show()
        {
            base.gameObject.SetActive(true);
        }

        // init info of set id

        public void InitInfo(int nLine, int nBet, int nButton)
        {
            // nBet must be between 1 and 5, because SetInfo indexes arrListBet with nBet - 1 and
            // any other value is out of range.
            cntLine = nLine;
            iso = nBet;
            if (Controller.IsPlayReal)
            {
                // In real play, nButton 1 disables the real button, 0 disables the trial button,
                // and any other value leaves both enabled.
                this.changeRealButton.interactable = (nButton == 1 ? false : true);
                if (this.changeTrialButton)
                    this.changeTrialButton.interactable = (nButton == 0 ? false : true);
            }
            else
            {
                // Outside real play, both switch buttons are enabled and modeRealButton is
                // disabled.
                this.changeRealButton.interactable = true;
                if (this.changeTrialButton)
                    this.changeTrialButton.interactable = true;
                this.modeRealButton.interactable = false;
            }
            SetInfo();
        }

        public void SetInfo()
        {
            this.lineTextIGDK.text = this.cntLine.ToString();
            // Converts the 1-based level to an array index, so iso 1 shows the grouped form of
            // 100.
            this.labelChangeBetText.text = Utils.NumberGroup(this.arrListBet[this.iso - 1]);
        }
        private void OnCickInfoReal()
        {
            // The button that was just used is disabled, and the other two are enabled.
            Controller.PlayReal(true);
            this.changeRealButton.interactable = false;
            if (this.changeTrialButton)
                this.changeTrialButton.interactable = true;
            this.modeRealButton.interactable = true;
        }
        private void OnClickChangeTrial()
        {
            Controller.PlayReal(false);
            this.changeRealButton.interactable = true;
            if (this.changeTrialButton)
                this.changeTrialButton.interactable = false;
            this.modeRealButton.interactable = true;
        }


        private void OnClickModeRealGame()
        {
            // Shows fixed labels instead of calling SetInfo, so cntLine and iso are left
            // unchanged.
            Controller.PlayTrial();

            this.labelChangeBetText.text = "UNLIMITED";
            this.lineTextIGDK.text = "25";
            this.changeRealButton.interactable = true;
            if (this.changeTrialButton)
                this.changeTrialButton.interactable = true;
            this.modeRealButton.interactable = false;
        }

        private void OnClickTogleLineUp()
        {
            if (Controller.IsPlayReal)
            {
                // Wraps around, so going up from 25 returns to 1.
                if (cntLine < 25)
                {
                    cntLine++;
                }
                else
                {
                    cntLine = 1;
                }
                lineTextIGDK.text = cntLine.ToString();
                // The controller receives each new line count right away; there is no batching
                // until the panel closes.
                Controller.ChangeLineData(cntLine);
            }
            else
                View.MessageView.ShowMessage(AppText.TXT_PLEASE_PLAY_FREE_MODE, 0, AppText.TXT_OK);
        }

        private void OnClickTogleLineDown()
        {
            if (Controller.IsPlayReal)
            {
                // Wraps around, so going down from 1 returns to 25.
                if (cntLine > 1)
                {
                    cntLine--;
                }
                else
                {
                    cntLine = 25;
                }
                lineTextIGDK.text = cntLine.ToString();
                Controller.ChangeLineData(cntLine);
            }
            else
                View.MessageView.ShowMessage(AppText.TXT_PLEASE_PLAY_FREE_MODE, 0, AppText.TXT_OK);
        }

        private void OnClickTogleBetUp()
        {
            if (Controller.IsPlayReal)
            {
                // Wraps around, so going up from level 5 returns to level 1 (stake 100).
                if (iso < 5)
                {
                    iso++;
                }
                else
                {
                    iso = 1;
                }
                // The controller gets the bet level, not the stake amount, before SetInfo updates
                // the label from the same level.
                Controller.ChangeBet(iso);
                SetInfo();
            }
            else
                View.MessageView.ShowMessage(AppText.TXT_PLEASE_PLAY_FREE_MODE, 0, AppText.TXT_OK);
        }

        private void OnClickTogleBetDown()
        {
            if (Controller.IsPlayReal)
            {
                // Wraps around, so going down from level 1 returns to level 5 (stake 20000).
                if (iso > 1)
                {
                    iso--;
                }
                else
                {
                    iso = 5;
                }
                Controller.ChangeBet(iso);
                SetInfo();
            }
            else
                View.MessageView.ShowMessage(AppText.TXT_PLEASE_PLAY_FREE_MODE, 0, AppText.TXT_OK);
        }

        private void OnClickOut()
        {
            // The total bet is set when the panel closes.
            Controller.SetTotalBet();
            this.gameObject.SetActive(false);
        }
    }
}
