/*
 * Five-page help popup whose holder slides sideways between pages, and which fills gun cost, gun
 * return and fish multiplier labels from game data each time it is shown. Awake looks up every
 * child by path, wires the buttons, then opens page 0. Arrow and dot clicks change helpId, reset
 * _timeCurrent to 0 and set istransform; Update then moves the holder toward pos[helpId] until
 * progress reaches 1. Only the current page's background stays active, and each arrow button is
 * hidden at its end of the page range.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ObroTor
{
    public class HelpPopup : BasePopup
    {

        #region private variable
        private Button m_ExitBtn;
        //--------------------
        private RectTransform m_HelpHolder;
        /// <summary>
        /// One background per page; SetTransformGameObj() keeps only the one at helpId active.
        /// </summary>
        private Image[] m_paintRenderer = new Image[5];
        /// <summary>
        /// Width of one page: the holder's width divided by the five pages.
        /// </summary>
        private float m_sppedMove;
        private Button m_MoveLeftBtn;
        private Button m_MoveRightBtn;
        private Button m_DotBtn1;
        private Button m_DotBtn2;
        private Button m_DotBtn3;
        private Button m_DotBtn4;
        //--------------------
        private int helpId;
        /// <summary>
        /// True while Update is still sliding the holder toward the current page.
        /// </summary>
        private bool istransform;
        /// <summary>
        /// Target local x of the holder for each page, indexed by helpId.
        /// </summary>
        private float[] pos = new float[5];
        /// <summary>
        /// Slide duration in seconds; progress grows each frame by deltaTime divided by this value.
        /// </summary>
        private float timeMove = 0.5f;
        /// <summary>
        /// Slide progress; the slide ends once it reaches 1, and every page change resets it to 0.
        /// </summary>
        private float _timeCurrent;
        /// <summary>
        /// Nine labels each for gun cost and gun return and seventeen for fish multipliers, all
        /// filled in Show.
        /// </summary>
        private Text[] tvGunMoney = new Text[9];
        private Text[] tvGunReturn = new Text[9];
        private Text[] tvFishMoney = new Text[17];
        #endregion

        private void CreateRefGameObject()
        {
            m_HelpHolder = MiniDragonUtils.FindChildByName<RectTransform>(this.gameObject, "HelpHolder");

            // Example: a holder 1000 wide gives a page step of 200.
            m_sppedMove = m_HelpHolder.sizeDelta.x / (float)(5);

            for (int i = 0; i < m_paintRenderer.Length; i++)
            {
                string strpath = "Container/HelpHolder/paint" + (i + 1).ToString() + "Image" + "/Background" + (i + 1).ToString();
                m_paintRenderer[i] = MiniDragonUtils.FindChildByName<Image>(this.gameObject, strpath);

            }

            for (int i = 0; i < pos.Length; i++)
            {
                // With a step of 200, pos becomes -100, -300, -500, -700 and -900 for pages 0 to
                // 4, so each target is offset by half a page.
                pos[i] = (float)(-1 * i) * m_sppedMove - m_sppedMove / 2f;
            }
            m_ExitBtn = MiniDragonUtils.FindChildByName<Button>(this.gameObject, "ExitBtn");

            m_ExitBtn.onClick.AddListener(Hide);

            m_MoveLeftBtn = MiniDragonUtils.FindChildByName<Button>(this.gameObject, "LeftBtn");
            m_MoveLeftBtn.onClick.AddListener(OnClickLeft);

            m_MoveRightBtn = MiniDragonUtils.FindChildByName<Button>(this.gameObject, "RightBtn");
            m_MoveRightBtn.onClick.AddListener(OnClickRight);

            // Dots are numbered in reverse: Dot5 opens page 0 and Dot1 opens page 4.
            m_DotBtn1 = MiniDragonUtils.FindChildByName<Button>(this.gameObject, "Dot5");
            m_DotBtn1.onClick.AddListener(OnClickOne);

            m_DotBtn2 = MiniDragonUtils.FindChildByName<Button>(this.gameObject, "Dot4");
            m_DotBtn2.onClick.AddListener(OnClickTwo);

            m_DotBtn3 = MiniDragonUtils.FindChildByName<Button>(this.gameObject, "Dot3");
            m_DotBtn3.onClick.AddListener(OnClickThree);

            m_DotBtn4 = MiniDragonUtils.FindChildByName<Button>(this.gameObject, "Dot2");
            m_DotBtn4.onClick.AddListener(OnClickFour);

            m_DotBtn4 = MiniDragonUtils.FindChildByName<Button>(this.gameObject, "Dot1");
            m_DotBtn4.onClick.AddListener(OnClickFive);

            // Gun labels are named ValueText1 to ValueText9, while the fish labels below start at
            // ValueText0.
            for (int i = 0; i < 9; i++)
            {
                string tv1 = "Background" + "/MoneyGoldGun/ValueText" + (i + 1).ToString();
                tvGunMoney[i] = MiniDragonUtils.FindChildByName<Text>(this.gameObject, tv1);

                string tv2 = "Background" + "/ReturnGunPercent/ValueText" + (i + 1).ToString();
                tvGunReturn[i] = MiniDragonUtils.FindChildByName<Text>(this.gameObject, tv2);
            }
            for (int i = 0; i < 17; i++)
            {
                string tv3 = "Background" + "/MultiFish/ValueText" + i.ToString();
                tvFishMoney[i] = MiniDragonUtils.FindChildByName<Text>(this.gameObject, tv3);
            }
            #region localize field
            MyLocalization.GetLocalize(this.gameObject, "Background/MoneyGoldGun/GunText1/GunTxt1",
                                                                    "Background/MoneyGoldGun/GunText1");
            MyLocalization.GetLocalize(this.gameObject, "Background/MoneyGoldGun/GunText2/GunTxt2",
                                                                    "Background/MoneyGoldGun/GunText2");
            MyLocalization.GetLocalize(this.gameObject, "Background/MoneyGoldGun/GunText3/GunTxt3",
                                                                    "Background/MoneyGoldGun/GunText3");
            MyLocalization.GetLocalize(this.gameObject, "Background/MoneyGoldGun/GunText4/GunTxt4",
                                                                    "Background/MoneyGoldGun/GunText4");
            MyLocalization.GetLocalize(this.gameObject, "Background/MoneyGoldGun/GunText5/GunTxt5",
                                                                    "Background/MoneyGoldGun/GunText5");
            MyLocalization.GetLocalize(this.gameObject, "Background/MoneyGoldGun/GunText6/GunTxt6",
                                                                    "Background/MoneyGoldGun/GunText6");
            MyLocalization.GetLocalize(this.gameObject, "Background/MoneyGoldGun/GunText7/GunTxt7",
                                                                    "Background/MoneyGoldGun/GunText7");
            MyLocalization.GetLocalize(this.gameObject, "Background/MoneyGoldGun/GunText8/GunTxt8",
                                                                    "Background/MoneyGoldGun/GunText8");
            MyLocalization.GetLocalize(this.gameObject, "Background/RuleText",
                                                                 "Background/IntroMultiFish/IntroMultiFish -text");
            MyLocalization.GetLocalize(this.gameObject, "Background/BtnSkill",
                                                                 "Background/IntroSkill/IntroSkill-text");
            MyLocalization.GetLocalize(this.gameObject, "Background/Settings",
                                                                 "Background/IntroSetting/IntroSetting-text");
            MyLocalization.GetLocalize(this.gameObject, "Background/IntroBan",
                                                                 "Background/IntroBan/IntroBan-text");
            MyLocalization.GetLocalize(this.gameObject, "Background/IntroSpeed",
                                                                 "Background/IntroSpeed/IntroSpeed-text");
            MyLocalization.GetLocalize(this.gameObject, "Background/IntroAutoShoot",
                                                                 "Background/IntroAutoShoot/IntroAutoShoot-text");
            MyLocalization.GetLocalize(this.gameObject, "Background/IntroEvent",
                                                                 "Background/IntroEvent/IntroEvent-text");
			#endregion	

        }

        public void Awake()
        {
            // References must be found first, because SetVariable uses the page images and the
            // arrow buttons.
            CreateRefGameObject();
            SetVariable();
        }

        void Update()
        {
            // Lerp starts from the current position each frame, so the movement slows as it nears
            // the target; because Lerp clamps its factor at 1, the last frame lands exactly on
            // pos[helpId].
            if (istransform)
            {
                _timeCurrent += Time.deltaTime / timeMove;
                SetTransformGameObj(_timeCurrent);
                if (_timeCurrent >= 1)
                    istransform = false;
            }
        }

        public void Show()
        {
            OnShow();

            // Needs at least 9 entries in ListGunMoney and JackpotTakeRatePerGun and 17 in
            // FishMultiMoney; shorter lists make the indexing throw.
            for (int i = 0; i < 17; i++)
            {
                if (i < 9)
                {
                    tvGunMoney[i].text = AppUtils.formatMoney4(Fishing2ApiConfig.Instance.gameData.ListGunMoney[i]);
					// The stored rate is divided by 1000 before the percent sign is added, so 2500
					// shows as 2.5%.
					tvGunReturn[i].text = (Fishing2ApiConfig.Instance.gameData.JackpotTakeRatePerGun[i] / 1000f).ToString() + "%";
                }
                // Shows the raw multiplier after an x, for example x20.
                tvFishMoney[i].text = "x" + Fishing2ApiConfig.Instance.gameData.FishMultiMoney[i];
            }
        }

        //Close
        public void Hide()
        {
            UIManager.Instance.PopupPanel.HideHelpPopup();
        }

        #region private mothod
        private void SetVariable()
        {
            // Starts on page 0; because istransform is set and _timeCurrent is still 0, the first
            // Update calls slide the holder to pos[0].
            helpId = 0;
            istransform = true;
            SetTransformGameObj();
            SetBtnImg();
        }
        /// <summary>
        /// Ti is the slide progress; each call blends from the holder's current position, not from
        /// where the slide began.
        /// </summary>
        private void SetTransformGameObj(float Ti)
        {
            m_HelpHolder.localPosition = Vector3.Lerp(m_HelpHolder.localPosition, new Vector3(pos[helpId], 0f, 0f), Ti);
        }
        private void SetTransformGameObj()
        {
            for (int i = 0; i < m_paintRenderer.Length; i++)
            {
                if (i == helpId)
                {
                    m_paintRenderer[i].gameObject.SetActive(true);
                }
                else m_paintRenderer[i].gameObject.SetActive(false);
            }
        }

        public void SetBtnImg()
        {
            if (helpId == 0)
            {
                m_MoveLeftBtn.gameObject.SetActive(false);
            }
            else m_MoveLeftBtn.gameObject.SetActive(true);
            // 4 is the last page index, matching the five entries of pos.
            if (helpId == 4)
                m_MoveRightBtn.gameObject.SetActive(false);
            else m_MoveRightBtn.gameObject.SetActive(true);
        }
        #endregion

        #region Onclick method
        private void OnClickRight()
        {
            // This bound, together with the check in OnClickLeft, keeps helpId within 0 to 4, the
            // valid indices of pos and m_paintRenderer.
            if (helpId < pos.Length - 1)
            {
                helpId++;
                istransform = true;
                _timeCurrent = 0;
                SetTransformGameObj();
                SetBtnImg();
            }
        }

        private void OnClickLeft()
        {
            if (helpId > 0)
            {
                helpId--;
                istransform = true;
                _timeCurrent = 0;
                SetTransformGameObj();
                SetBtnImg();
            }
        }

        /// <summary>
        /// Has no range check; the dot handlers pass only 0 to 4. Resetting progress to 0 lets a
        /// new slide begin from wherever the holder is, even in the middle of a slide.
        /// </summary>
        private void OnClickHelpPos(int value)
        {
            helpId = value;
            istransform = true;
            _timeCurrent = 0;
            SetTransformGameObj();
            SetBtnImg();
        }

        private void OnClickOne()
        {
            OnClickHelpPos(0);
        }

        private void OnClickTwo()
        {
            OnClickHelpPos(1);
        }

        private void OnClickThree()
        {
            OnClickHelpPos(2);
        }

        private void OnClickFour()
        {
            OnClickHelpPos(3);
        }

        private void OnClickFive()
        {
            OnClickHelpPos(4);
        }
        #endregion
    }
}
