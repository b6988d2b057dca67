/*
 * Shows a popup with the dice and per-side bet breakdown for one game session, and lets the user
 * step to neighbouring sessions or switch game type. The session history list arrives through Show
 * or LoadHistoryGame, and InitStartDetail opens the popup on a chosen session. Each selection runs
 * UpdateBetResult, which draws the dice and sends TxGetBetDetails with HandlerOnClickPhien as the
 * callback. That callback splits the returned entries between the two side panels. _maPhien and
 * _idGame are the shared selection state that every handler reads and updates.
 */
using System;
using System.Collections.Generic;
using Tortanix.Scripts.Models.Games.TaiXiu;
using UnityEngine;
using UnityEngine.UI;

namespace Tortanix.Scripts.Manager.Games.TaiXiu
{
    public class TaiXiuBetDetailManager : BSingleton<TaiXiuBetDetailManager>
    {
        private Image _img1;
        private Image _img2;
        private Image _img3;
        private List<Sprite> _sprDices;
        private TaiXiuBetDetailContent _objUp;
        private TaiXiuBetDetailContent _objDown;
        private RectTransform _panelTransform;
        /// <summary>
        /// Holds the caller's list by reference, not a copy. Next and Pre treat index 0 as the
        /// highest session ID and the last element as the lowest.
        /// </summary>
        private List<TxHistoryModel> _lsTxHistoryModel = new List<TxHistoryModel>();
        private Toggle _toggle;
        private Button _btnClose;
        private Button _btnPre;
        private Button _btnNext;
        private Text _textDate;
        private Text _textMaPhien;
        private Text _tetTotalDice;
        private long _maPhien;
        private int _idGame;
        private Coroutine _cumBetResultOutSide;
        /// <summary>
        /// Handles the bet details received for the selected session.
        /// </summary>
        /// <param name="result"></param>
        void HandlerOnClickPhien(GameResultModel result)
        {
            try
            {
                // Any exception in this block goes to the catch, which hides the content panel and
                // the loading indicator.
                var content = result;


                _textDate.text = content.ResultPrize[0].CreatedTime.Day.ToString("00") + "/" +
                                       content.ResultPrize[0].CreatedTime.Month.ToString("00") + "/" +
                                       content.ResultPrize[0].CreatedTime.Year;
                // Only applies a response whose session still matches _maPhien, so a reply that
                // arrives after the user has moved to another session is dropped.
                if (content.ResultPrize != null && content.ResultPrize.Count > 0 && content.GameSessionID == _maPhien)
                {
                    _objUp.ClearInformation();
                    _objDown.ClearInformation();
                    _objUp.LsResult.Clear();
                    _objDown.LsResult.Clear();

                    _panelTransform.gameObject.SetActive(true);
                    for (int i = 0; i < content.ResultPrize.Count; i++)
                    {
                        // Entries with LocationID 1 go to _objDown, which is wired to the Xiu
                        // caption. Every other LocationID goes to _objUp.
                        if (content.ResultPrize[i].LocationID == 1)
                        {
                            _objDown.LsResult.Add(content.ResultPrize[i]);
                        }
                        else
                        {
                            _objUp.LsResult.Add(content.ResultPrize[i]);
                        }
                    }

                    int count;
                    if (_objDown.LsResult.Count > _objUp.LsResult.Count)
                    {
                        count = _objDown.LsResult.Count;
                    }
                    else
                    {
                        count = _objUp.LsResult.Count;
                    }

                    // The content height follows the longer list at 75 units per row. For example,
                    // 4 entries on one side and 2 on the other give a height of 300.
                    _panelTransform.sizeDelta = new Vector2(_panelTransform.sizeDelta.x, count * 75);

                    _objUp.LoadTotalResult();
                    _objDown.LoadTotalResult();

                    PopupManager.Instance.HideLoading();
                }
                else
                {
                    DisableBetDetail();
                    PopupManager.Instance.HideLoading();
                }
            }
            catch
            {
                DisableBetDetail();
                PopupManager.Instance.HideLoading();
            }
        }


        void Awake()
        {
            InitUiComponents();
        }

        /// <summary>
        /// Set once the UI has been wired. It keeps AddComponent and AddListener from running a
        /// second time when Show or InitStartDetail is called after Awake.
        /// </summary>
        private bool _awake;

        void InitUiComponents()
        {
            if (_awake == false)
            {
                FindLinkUi();
                InitEventUi();
                _awake = true;
            }
        }

        void FindLinkUi()
        {
            _img1 = transform.Find("Image_Dice (0)").GetComponent<Image>();
            _img2 = transform.Find("Image_Dice (1)").GetComponent<Image>();
            _img3 = transform.Find("Image_Dice (2)").GetComponent<Image>();
            _btnClose = transform.Find("Button_Close").GetComponent<Button>();
            _btnPre = transform.Find("Button_Pre").GetComponent<Button>();
            _btnNext = transform.Find("Button_Next").GetComponent<Button>();
            _textDate = transform.Find("Text_Date").GetComponent<Text>();
            _textMaPhien = transform.Find("Text_MaPhien").GetComponent<Text>();
            _panelTransform = transform.Find("Content").GetComponent<RectTransform>();
            _toggle = transform.Find("Toggle_Select").GetComponent<Toggle>();
            _tetTotalDice = transform.Find("Sprite_Caption/Text").GetComponent<Text>();
            // Both content components share the scroll and total paths. They differ only in their
            // location root and caption text path.
            string upcontentUI = "ScrollRect/Viewport/Content";
            string totalUI = "Total_0";
            string panelNameTai = "Sprite_Caption/Text_ContentTai";
            string panelNameXiu = "Sprite_Caption/Text_ContentXiu";
            string objlocation1 = panelNameTai + "/Text_Content";
            string objlocation2 = panelNameXiu + "/Text_Content";

            _objUp = gameObject.AddComponent<TaiXiuBetDetailContent>();
            _objUp.InitUI("Betting_Location_0");
            _objUp.CreateScrollRectUI(upcontentUI, panelNameTai, objlocation1, totalUI);

            _objDown = gameObject.AddComponent<TaiXiuBetDetailContent>();
            _objDown.InitUI("Betting_Location_1");
            _objDown.CreateScrollRectUI(upcontentUI, panelNameXiu, objlocation2, totalUI);

            // Reads the dice sprites from TaiXiuManager, so that instance must exist before this
            // runs.
            _sprDices = TaiXiuManager.Instance.SpriteDices;
        }

        void InitEventUi()
        {
            _btnClose.onClick.AddListener(HandleOnclick_Close);
            _btnNext.onClick.AddListener(HandleOnclick_Next);
            _btnPre.onClick.AddListener(HandleOnclick_Pre);
            _toggle.onValueChanged.AddListener(HandleOnValue_Changed);
        }

        #region Handle Button Click
        /// <summary>
        /// Toggle on selects game ID 1 and off selects 2. The current session is then reloaded
        /// under that ID, or the detail is hidden if the session is not in the history.
        /// </summary>
        void HandleOnValue_Changed(bool isOn)
        {
            if (_toggle.isOn)
            {
                _idGame = 1;
                var his = _lsTxHistoryModel.Find(item => item.GameSessionID == _maPhien);
                if (his == null)
                {
                    DisableBetDetail();
                }
                else
                {
                    UpdateBetResult(his);
                }
            }
            else
            {
                _idGame = 2;
                var his = _lsTxHistoryModel.Find(item => item.GameSessionID == _maPhien);
                if (his == null)
                {
                    DisableBetDetail();
                }
                else
                {
                    UpdateBetResult(his);
                }
            }
        }

        void HandleOnclick_Next()//next phien sau
        {
            // Steps one session toward the first list entry. For example, with _maPhien 100 and a
            // first ID of 102, it moves to 101. At the bound it clamps and returns without
            // reloading. An empty list makes the index access throw.
            if (_maPhien < _lsTxHistoryModel[0].GameSessionID)
            {
                _maPhien++;
            }
            else
            {
                _maPhien = _lsTxHistoryModel[0].GameSessionID;
                return;
            }
            var his = _lsTxHistoryModel.Find(item => item.GameSessionID == _maPhien);
            if (his == null)
            {
                DisableBetDetail();
            }
            else
            {
                UpdateBetResult(his);
            }
        }

        void HandleOnclick_Pre()//xem phien truoc
        {
            // Steps one session toward the last list entry, clamping at that entry's ID the same
            // way Next does.
            if (_maPhien > _lsTxHistoryModel[_lsTxHistoryModel.Count - 1].GameSessionID)
            {
                _maPhien--;
            }
            else
            {
                _maPhien = _lsTxHistoryModel[_lsTxHistoryModel.Count - 1].GameSessionID;
                return;
            }
            var his = _lsTxHistoryModel.Find(item => item.GameSessionID == _maPhien);
            if (his == null)
            {
                DisableBetDetail();
            }
            else
            {
                UpdateBetResult(his);
            }
        }

        //disable bet detail khi click vao phien luc chua load duoc phien do
        public void InitStartDetail(TxHistoryModel his)
        {
            gameObject.SetActive(true);
            InitUiComponents();
            // Clears the previous session's content before the new request, so old rows are not
            // shown while the reply is pending.
            DisableBetDetail();
            // The initial game ID comes from the main game container's current bet type, not from
            // the toggle.
            _idGame = TaiXiuManager.Instance.Container.BetType;
            _maPhien = his.GameSessionID;

            var inspreGame = _lsTxHistoryModel.Find(item => item.GameSessionID == _maPhien);

            UpdateBetResult(his);
        }

        void DisableBetDetail()
        {
            _objUp.LsResult.Clear();
            _objDown.LsResult.Clear();
            _objUp.ClearInformation();
            _objDown.ClearInformation();
            _panelTransform.gameObject.SetActive(false);
        }

        public void Show(List<TxHistoryModel> his)
        {
            InitUiComponents();
            gameObject.SetActive(true);
            _lsTxHistoryModel = his;
        }

        public void LoadHistoryGame(List<TxHistoryModel> his)
        {
            _lsTxHistoryModel = his;
        }

        void UpdateBetResult(TxHistoryModel his)
        {
            // Skips the update when a die is negative or the three dice do not add up to DiceSum.
            // In that case the text, sprites and request are left unchanged.
            if (his.Dice1 < 0 || his.Dice2 < 0 || his.Dice3 < 0)
                return;

            if (his.Dice1 + his.Dice2 + his.Dice3 != his.DiceSum)
                return;

            _tetTotalDice.text = his.DiceSum.ToString();

            if (_idGame == 1)
            {
                // Unity's Toggle.isOn setter fires onValueChanged when the value actually changes.
                // That re-enters HandleOnValue_Changed, which sets the same _idGame and calls this
                // method again.
                _toggle.isOn = true;
            }
            else
            {
                _toggle.isOn = false;
            }
            // Sprites are indexed by face minus one. For example, dice 2, 3 and 5 use sprites 1, 2
            // and 4.
            _img1.sprite = _sprDices[his.Dice1 - 1];
            _img2.sprite = _sprDices[his.Dice2 - 1];
            _img3.sprite = _sprDices[his.Dice3 - 1];

            _textMaPhien.text = "#" + _maPhien;

            InitActionShowBetResult(_maPhien, _idGame);
        }

        void OnEnable() { }

        void HandleOnclick_Close()
        {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// The parameters shadow the fields of the same names. The date is cleared here and is
        /// refilled by HandlerOnClickPhien from the response's first entry.
        /// </summary>
        void InitActionShowBetResult(long _maPhien, int _idGame)
        {
            _textDate.text = string.Empty;
            GameManager.Instance.Connector.TxGetBetDetails(_maPhien, _idGame, HandlerOnClickPhien);
        }
        #endregion
    }
}
