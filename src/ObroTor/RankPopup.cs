/*
 * Runs a leaderboard popup with two tabs, top winners and top jackpots, which share one row area
 * of ten entries per page and up to ten page buttons each. Awake resolves references and localizes
 * labels, then SetupPopup clones the row and page-button templates. Choosing a tab shows a loading
 * overlay and asks the server through the GameManager connector. Winners arrive as a JSON array
 * and jackpots as a delimited string; both are parsed into lists. The page buttons are then sized
 * to the data and page 0 is drawn. Both tabs share currentPage and totalPage, which fits because
 * only one tab is visible at a time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using LitJson;
using BaseCore;
using Newtonsoft.Json;

namespace ObroTor
{
    public class RankPopup : BasePopup
    {
        /// <summary>
        /// Tab content roots; ShowPageWinner and ShowPageJackpot keep exactly one of them active.
        /// </summary>
        private GameObject contentWinner, contentJackpot;
        private Button closeButton, buttonTopWinner, buttonTopJackpot;
        private Image imgTopWinner, imgTopJackpot;
        private Sprite buttonWinnerOn, buttonWinnerOff, buttonJackpotOn, buttonJackpotOff;
        private Button previousWinnerButton, nextWinnerButton;
        /// <summary>
        /// The row templates; they stay in the row lists as row 0 next to their clones.
        /// </summary>
        private TopWinElement contentWinnerElement;
        private TopJackpotElement contentJackpotElement;
        private Button previousJackpotButton, nextJackpotButton;
        private Button pageCanvange_Winner, pageCanvange_Jackpot;

        private Sprite buttonPageOff, buttonPageOn;

        /// <summary>
        /// Ten row views per tab: the template plus nine clones, filled by WinnerPage or
        /// PyramidPage.
        /// </summary>
        List<TopWinElement> topWinElements;
        List<TopJackpotElement> topJackpotElements;
        /// <summary>
        /// Page buttons, index 0 being the template; a button's list index equals the page number
        /// it opens.
        /// </summary>
        List<Button> buttonPagesWinner;
        List<Button> buttonPageJackPot;

        List<TopWinData> topWins;
        List<TopJackpotData> topJackpots;

        /// <summary>
        /// Zero-based page shared by both tabs; the next and previous handlers step it by one.
        /// </summary>
        int currentPage;
        /// <summary>
        /// Page count for the tab that loaded most recently.
        /// </summary>
        int totalPage;

        public RankPopup()
        {
        }

        public void CreateReference()
        {
            this.contentWinner = this.transform.Find("Winner_Canvange").gameObject;
            this.contentJackpot = this.transform.Find("Jackpot_Canvange").gameObject;

            closeButton = MiniDragonUtils.FindChildByName<Button>(this.gameObject, "CloseButton");
            closeButton.onClick.AddListener(this.OnClickCloseRankPopup);

            buttonTopWinner = MiniDragonUtils.FindChildByName<Button>(this.gameObject, "TopWinners");
            buttonTopWinner.onClick.AddListener(this.ShowPageWinner);
            imgTopWinner = buttonTopWinner.GetComponent<Image>();

            buttonTopJackpot = MiniDragonUtils.FindChildByName<Button>(this.gameObject, "TopJackpot");
            buttonTopJackpot.onClick.AddListener(this.ShowPageJackpot);
            imgTopJackpot = buttonTopJackpot.GetComponent<Image>();

            buttonWinnerOn = PrefabManager.LoadPopupSprite("winner_tab");
            buttonWinnerOff = PrefabManager.LoadPopupSprite("winner_tab_copy");
            buttonJackpotOn = PrefabManager.LoadPopupSprite("jackpot_tab");
            buttonJackpotOff = PrefabManager.LoadPopupSprite("jackpot_tab_copy");

            pageCanvange_Winner = MiniDragonUtils.FindChildByName<Button>(this.gameObject, "PageCanvange_Winner");
            pageCanvange_Jackpot = MiniDragonUtils.FindChildByName<Button>(this.gameObject, "PageCanvange_Jackpot");
            previousWinnerButton = MiniDragonUtils.FindChildByName<Button>(this.gameObject, "Winner_Button_Previous");
            previousWinnerButton.onClick.AddListener(PrevPageWinner);
            nextWinnerButton = MiniDragonUtils.FindChildByName<Button>(this.gameObject, "Winner_Button_Next");
            nextWinnerButton.onClick.AddListener(NextPageWinner);
            previousJackpotButton = MiniDragonUtils.FindChildByName<Button>(this.gameObject, "Pyramid_Button_Previous");
            previousJackpotButton.onClick.AddListener(PrevPagePyramid);
            nextJackpotButton = MiniDragonUtils.FindChildByName<Button>(this.gameObject, "Pyramid_Button_Next");
            nextJackpotButton.onClick.AddListener(NextPagePyramid);


            buttonPageOff = PrefabManager.LoadPopupSprite("round_button_2");
            buttonPageOn = PrefabManager.LoadPopupSprite("round_button_1");

            // Child names include the literal "(Prepave)" and must match the scene hierarchy
            // exactly.
            contentWinnerElement = MiniDragonUtils.FindChildByName<TopWinElement>(this.gameObject, "Item_Winner(Prepave)");
            contentJackpotElement = MiniDragonUtils.FindChildByName<TopJackpotElement>(this.gameObject, "Item_PyramidJackPot(Prepave)");

            // Because SetupPopup runs afterwards, any of these labels that sit inside a row
            // template are copied, already localized, into its clones.
            MyLocalization.GetLocalize(this.gameObject, "Cuubaowrapper/Winner_Button_Previous/Text1", "text_previous");
            MyLocalization.GetLocalize(this.gameObject, "Cuubaowrapper/Page_Jackpot/Item_Winner(Prepave)/HeadText/LableUsername", "text_user_name");
            MyLocalization.GetLocalize(this.gameObject, "Cuubaowrapper/Page_Jackpot/Item_Winner(Prepave)/HeadText/PrizeValue", "text_prizevalue");
            MyLocalization.GetLocalize(this.gameObject, "Cuubaowrapper/Pyramid_Button_Next/Text1", "text_next");
            MyLocalization.GetLocalize(this.gameObject, "Cuubaowrapper/Winner_Button_Next/Text1", "text_next");
            MyLocalization.GetLocalize(this.gameObject, "Cuubaowrapper/Page_Jackpot/Item_PyramidJackPot(Prepave)/HeadText/LableUsername", "text_user_name");
            MyLocalization.GetLocalize(this.gameObject, "Cuubaowrapper/Page_Jackpot/Item_PyramidJackPot(Prepave)/HeadText/PrizeValue", "text_prizevalue");
            MyLocalization.GetLocalize(this.gameObject, "Cuubaowrapper/Pyramid_Button_Previous/Text1", "text_previous");
            MyLocalization.GetLocalize(this.gameObject, "Cuubaowrapper/Page_Jackpot/Item_PyramidJackPot(Prepave)/HeadText/LableTime", "text_time");
            this.SetupPopup();
        }

        private void SetupPopup()
        {
            contentWinnerElement.CreateReference();
            contentJackpotElement.CreateReference();

            // Templates are deactivated before cloning, so every row starts hidden until a page
            // fills it.
            contentWinnerElement.gameObject.SetActive(false);
            contentJackpotElement.gameObject.SetActive(false);

            topWinElements = new List<TopWinElement>();
            topWinElements.Add(contentWinnerElement);

            //loading leader board
            for (int i = 0; i < 9; ++i)
            {
                Transform leaderBoard = UnityEngine.Object.Instantiate(contentWinnerElement.gameObject).transform;
                leaderBoard.SetParent(contentWinnerElement.transform.parent);
                leaderBoard.transform.localScale = Vector3.one;
                leaderBoard.localPosition = Vector3.zero;
                leaderBoard.localPosition = new Vector3(leaderBoard.localPosition.x, leaderBoard.localPosition.y, 0);
                topWinElements.Add(leaderBoard.GetComponent<TopWinElement>());
            }

            topJackpotElements = new List<TopJackpotElement>();
            topJackpotElements.Add(contentJackpotElement);

            for (int i = 0; i < 9; ++i)
            {
                Transform leaderBoard = UnityEngine.Object.Instantiate(contentJackpotElement.gameObject).transform;
                leaderBoard.SetParent(contentJackpotElement.transform.parent);
                leaderBoard.transform.localScale = Vector3.one;
                leaderBoard.localPosition = Vector3.zero;

                topJackpotElements.Add(leaderBoard.GetComponent<TopJackpotElement>());
            }

            //create page
            buttonPagesWinner = new List<Button>();
            buttonPagesWinner.Add(pageCanvange_Winner);
            // Clones are labeled "2" through "10" and open pages 1 through 9, so the label is
            // always the page index plus one.
            for (int i = 2; i <= 10; i++)
            {
                Transform newPage_Button = UnityEngine.Object.Instantiate(pageCanvange_Winner.gameObject).transform;
                newPage_Button.SetParent(pageCanvange_Winner.transform.parent);
                newPage_Button.transform.localScale = Vector3.one;
                newPage_Button.localPosition = Vector3.zero;
                newPage_Button.GetComponentInChildren<Text>().text = i.ToString();
                buttonPagesWinner.Add(newPage_Button.GetComponent<Button>());

                // Per-iteration copy, because every lambda would otherwise capture the single
                // shared loop variable.
                int index = i - 1;
                newPage_Button.GetComponent<Button>().onClick.AddListener(() =>
                {
                    WinnerPage(index);
                });
            }

            pageCanvange_Winner.onClick.AddListener(() => WinnerPage(0));
            buttonPageJackPot = new List<Button>();
            buttonPageJackPot.Add(pageCanvange_Jackpot);
            for (int i = 2; i <= 10; i++)
            {
                Transform newPage_Button = UnityEngine.Object.Instantiate(pageCanvange_Jackpot.gameObject).transform;
                newPage_Button.SetParent(pageCanvange_Jackpot.transform.parent);
                newPage_Button.transform.localScale = Vector3.one;
                newPage_Button.localPosition = Vector3.zero;
                newPage_Button.GetComponentInChildren<Text>().text = i.ToString();
                buttonPageJackPot.Add(newPage_Button.GetComponent<Button>());
                int index = i - 1;
                newPage_Button.GetComponent<Button>().onClick.AddListener(() =>
                {
                    PyramidPage(index);
                });
            }

            pageCanvange_Jackpot.onClick.AddListener(() => PyramidPage(0));
        }

        private void Awake()
        {
            this.CreateReference();
        }

        /// <summary>
        /// Shows the scroll.
        /// </summary>
        public void Show()
        {
            this.OnShow();

            ShowPageWinner();
        }

        void ShowPageWinner()
        {
            contentWinner.SetActive(true);
            contentJackpot.SetActive(false);

            imgTopWinner.sprite = buttonWinnerOn;
            imgTopJackpot.sprite = buttonJackpotOff;

            // The lambda passed to ShowLoading is ShowPopupTimeOut, which puts up the connect-fail
            // command popup. ShowWinner hides the overlay when the reply arrives.
            Singleton<UIManager>.Instance.PopupPanel.ShowLoading(() => { ShowPopupTimeOut(); });

            // The reply goes to ShowWinner(ResponseData); the tab is already switched even if the
            // request fails.
            BDontDestroySingleton<GameManager>.Instance.Connector.GetTopWinFishing2(ShowWinner);
        }

        void ShowPageJackpot()
        {
            contentWinner.SetActive(false);
            contentJackpot.SetActive(true);

            imgTopWinner.sprite = buttonWinnerOff;
            imgTopJackpot.sprite = buttonJackpotOn;

            Singleton<UIManager>.Instance.PopupPanel.ShowLoading(() => { ShowPopupTimeOut(); });

            BDontDestroySingleton<GameManager>.Instance.Connector.GetTopJackpotFishing2(ShowJackpot);
        }

        private void ShowPopupTimeOut()
        {
            Singleton<UIManager>.Instance.PopupPanel.ShowCommandPopup(MyLocalization.GetText("text_connect_fail"), COMMAND_SERVER.CLOSE_POPUP);
        }

        private void ShowWinner(ResponseData res)
        {
            // The overlay is hidden before the error check, so a failed reply does not leave it on
            // screen; on error the previous list and page state stay as they were.
            Singleton<UIManager>.Instance.PopupPanel.HideLoading();
            if (!AppUtils.CheckErrorFromServerAPI(res)) return;

            ShowWinner(res.data);
        }

        private void ShowJackpot(ResponseData res)
        {
            Singleton<UIManager>.Instance.PopupPanel.HideLoading();
            if (!AppUtils.CheckErrorFromServerAPI(res)) return;

            ShowPyramid(res.data);
        }

        private void ShowWinner(int page)
        {
            WinnerPage(page);
        }

        private void ShowPyramid(int page)
        {
            PyramidPage(page);
        }

        private void ShowWinner(string returnValue)
        {
            // Ranks are assigned here as position plus one, so the order of the JSON array is the
            // ranking.
            topWins = new List<TopWinData>();

            TopWinData[] champions = Newtonsoft.Json.JsonConvert.DeserializeObject<TopWinData[]>(returnValue);

            for (int i = 0; i < champions.Length; i++)
            {
                TopWinData champion = new TopWinData(i + 1, champions[i].NickName, champions[i].PrizeValue);
                topWins.Add(champion);
            }

            // Integer division gives 23 entries → 22 / 10 + 1 = 3 pages; an empty list gives -1 /
            // 10 = 0, so 1 page.
            totalPage = ((topWins.Count - 1) / 10) + 1;
            // A single page, including an empty list, becomes 0, so no page buttons are shown and
            // WinnerPage hides the next button through its totalPage != 0 branch.
            if (totalPage == 1) totalPage = 0;

            // More than ten pages of data still shows only the ten buttons that exist.
            for (int i = 0; i < buttonPagesWinner.Count; i++)
            {
                if (i < totalPage)
                {
                    buttonPagesWinner[i].gameObject.SetActive(true);

                }
                else
                {
                    buttonPagesWinner[i].gameObject.SetActive(false);
                }
            }
            WinnerPage(0);
        }

        private void ShowPyramid(string next)
        {
            topJackpots = new List<TopJackpotData>();
            // The "<brnext>" marker is removed, then records are split on ';' and fields on ','.
            next = next.Replace("<brnext>", string.Empty);

            string[] tops = next.Split(';');

            for (int i = 0; i < tops.Length; i++)
            {
                string[] parameters = tops[i].Split(',');
                // The loop stops at the first record with fewer than seven fields, such as the
                // empty piece after a trailing ';', and skips everything after it.
                if (parameters.Length < 7) break;
                string name = parameters[3];
                // Fields 3 to 6 are name, money, time and rank; fields 0 to 2 are not read. A
                // non-numeric money or rank makes Parse throw and stops the whole load.
                long money = long.Parse(parameters[4]);
                string time = parameters[5];
                int rank = int.Parse(parameters[6]);
                // Unlike the winner list, the stored index is the zero-based position, and the
                // rank comes from the data.
                TopJackpotData topJackpot = new TopJackpotData(i, name, money, time, rank);
                topJackpots.Add(topJackpot);
            }

            // This tab does not zero a single page, so with one page or an empty list the first
            // page button stays visible.
            totalPage = ((topJackpots.Count - 1) / 10) + 1;

            for (int i = 0; i < buttonPageJackPot.Count; i++)
            {
                if (i < totalPage)
                {
                    buttonPageJackPot[i].gameObject.SetActive(true);

                }
                else
                {
                    buttonPageJackPot[i].gameObject.SetActive(false);
                }
            }

            PyramidPage(0);
        }

        /// <summary>
        /// Reachable only while the next button is shown, which WinnerPage hides on the last data
        /// page and on the last button.
        /// </summary>
        private void NextPageWinner()
        {
            WinnerPage(currentPage + 1);
        }

        private void PrevPageWinner()
        {
            WinnerPage(currentPage - 1);
        }

        private void NextPagePyramid()
        {
            PyramidPage(currentPage + 1);
        }

        private void PrevPagePyramid()
        {
            PyramidPage(currentPage - 1);
        }

        /// <summary>
        /// Winners the page.
        /// </summary>
        /// <param name="page">Page.</param>
        private void WinnerPage(int page)
        {
            // Stored before anything else, so the next and previous handlers step from this page.
            currentPage = page;

            if (page == 0)
            {
                previousWinnerButton.gameObject.SetActive(false);
            }
            else
            {
                previousWinnerButton.gameObject.SetActive(true);
            }

            // Next is hidden on the last data page or the tenth button. Example: with 3 pages,
            // page 2 equals totalPage - 1 and hides it.
            if (page == totalPage - 1 || page == buttonPagesWinner.Count - 1)
            {
                nextWinnerButton.gameObject.SetActive(false);
            }
            else if (totalPage != 0)
            {
                nextWinnerButton.gameObject.SetActive(true);
            }
            else
            {
                nextWinnerButton.gameObject.SetActive(false);
            }

            // Every button is reset before one is highlighted, so only the current page's button
            // uses the "on" sprite.
            for (int i = 0; i < buttonPagesWinner.Count; i++)
            {
                buttonPagesWinner[i].GetComponent<Image>().sprite = buttonPageOff;
            }

            buttonPagesWinner[page].GetComponent<Image>().sprite = buttonPageOn;

            for (int i = 0; i < topWinElements.Count; i++)
            {
                // Row i shows entry page * 10 + i, so page 2 row 3 shows entry 23. Rows past the
                // end of the list are hidden, which leaves a partly filled last page.
                if (page * 10 + i < topWins.Count)
                {
                    topWinElements[i].gameObject.SetActive(true);
                    TopWinData top = topWins[page * 10 + i];
                    topWinElements[i].SetInfo(top.rank.ToString(), top.NickName, AppUtils.formatMoney4(top.PrizeValue));
                }
                else
                {
                    topWinElements[i].gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Pyramids the page.
        /// </summary>
        /// <param name="page">Page.</param>
        private void PyramidPage(int page)
        {
            currentPage = page;

            if (page == 0)
            {
                previousJackpotButton.gameObject.SetActive(false);
            }
            else
            {
                previousJackpotButton.gameObject.SetActive(true);
            }

            // No totalPage == 0 case here, because this tab never sets totalPage to 0.
            if (page == totalPage - 1 || page == buttonPageJackPot.Count - 1)
            {
                nextJackpotButton.gameObject.SetActive(false);
            }
            else
            {
                nextJackpotButton.gameObject.SetActive(true);
            }

            for (int i = 0; i < buttonPageJackPot.Count; i++)
            {
                buttonPageJackPot[i].GetComponent<Image>().sprite = buttonPageOff;
            }

            buttonPageJackPot[page].GetComponent<Image>().sprite = buttonPageOn;

            for (int i = 0; i < topJackpotElements.Count; i++)
            {
                if (page * 10 + i < topJackpots.Count)
                {
                    topJackpotElements[i].gameObject.SetActive(true);
                    TopJackpotData top = topJackpots[page * 10 + i];
                    // SetInfo takes time first, then name, money, rank and type, an order that
                    // differs from the winner rows.
                    topJackpotElements[i].SetInfo(top.time, top.name, AppUtils.formatMoney4(top.money), top.rank, top.type);
                }
                else
                {
                    topJackpotElements[i].gameObject.SetActive(false);
                }
            }
        }

        private void OnClickCloseRankPopup()
        {
            // Closing goes through PopupPanel; the lists and currentPage stay as they are until
            // the next tab load replaces them.
            Singleton<UIManager>.Instance.PopupPanel.HideRankPopup();
        }
    }
}
