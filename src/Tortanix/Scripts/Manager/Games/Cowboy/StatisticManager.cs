/*
 * Drives a paged statistics popup for the Cowboy game with two tables: prize statistics of a type
 * chosen through a dropdown, and the player's own round history. The popup is loaded and wired on
 * the first access to Container. GetStatistic and GetHistory send a request through GameManager's
 * connector. The replies reach CallJackPot_One and CallHistory_One, which pick the panel, work out
 * the page count from the total and append one line per row into multi-line Text columns. Because
 * rows are appended, each refill is preceded by a reset. Paging and dropdown handlers share
 * CurrentPage, LenghtList and Selected to decide the next request.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using Tortanix.Scripts.Models.Games.Cowboy;

namespace Tortanix.Scripts.Manager.Games.Cowboy
{
    public class StatisticManager : BSingleton<StatisticManager>
    {
        #region variable

        /// <summary>
        /// Rows per page. It sizes the per-row arrays below and divides the server total into a
        /// page count.
        /// </summary>
        private const int TABLE_ROW = 10;
        /// <summary>
        /// Dropdown choice, 1, 2 or 3. Only the dropdown handlers set it, and ShowJackPotPage reads
        /// it to fill the textX3 column, so a direct GetStatistic call with another type leaves it
        /// unchanged.
        /// </summary>
        private int Selected = 1;

        private GameObject popupContainer;
        private GameObject PanelJackpot;
        private GameObject PanelHistory;
        private Text txtTitle;

        #region history
        private GameObject objHistoryPage;
        private GameObject objNoHistoryPage;
        private Text txtHistoryPage;

        private Text textX30;
        private Text textX10;
        private Text textX4;
        private Text textX3;

        private Text textNoX30;
        private Text textNoX10;
        private Text textNouPrizeValue;
        private Text textNoBetValue;
        private Text textNoPrizeValue;
        private Text textNoTotalBetValue;
        #endregion

        private Button Button_Dropdown;
        private Button Button_Jackpot;
        private Button Button_Prize;
        private Button Button_Bonus;
        private GameObject Dropdown;
        private Text dropdownText;

        private Button Button_Before;
        private Button Button_Next;
        private Button Button_Close;
        /// <summary>
        /// Page count derived from the server total; NextPage checks CurrentPage against it as the
        /// upper bound.
        /// </summary>
        private int LenghtList;
        private int CurrentPage = 1;
        /// <summary>
        /// Holds the number of rows on the page last shown (models.Count); Reset sets it back to
        /// 10.
        /// </summary>
        private int MaxPage;

        /// <summary>
        /// Per-row data of the current page, which ShowJackPotPage fills at each row's index.
        /// </summary>
        private string[] linesList = new string[TABLE_ROW];
        private string[] prizeList = new string[TABLE_ROW];
        private string[] spinList = new string[TABLE_ROW];
        private int total;

        /// <summary>
        /// Loading overlay, raised when a reply is being drawn or a page change is requested and
        /// lowered at the end of each Show*Page.
        /// </summary>
        private GameObject hotPanel;


        /// <summary>
        /// Runs once, right after the popup prefab is loaded, because Container calls it only while
        /// popupContainer is null; that is why the listeners below are added a single time. A
        /// renamed child in the prefab makes Find return null, and the GetComponent call after it
        /// then throws.
        /// </summary>
        void initObjects()
        {
            txtTitle = popupContainer.transform.Find("F_Banner/Title").GetComponent<Text>();

            PanelJackpot = popupContainer.transform.Find("P_Jackpot").gameObject;
            PanelHistory = popupContainer.transform.Find("P_History").gameObject;
            objHistoryPage = PanelJackpot.transform.Find("HistoryPage").gameObject;
            objNoHistoryPage = PanelHistory.transform.Find("NoHistoryPage").gameObject;

            #region Statistics
            // Column fields do not match their child names: ShowJackPotPage puts room names in
            // textX30, the type label in textX3, prize values in textX10 and nicknames in textX4.
            txtHistoryPage = objHistoryPage.transform.Find("Table/ContentDate").GetComponent<Text>();
            textX30 = objHistoryPage.transform.Find("Table/ContentValue").GetComponent<Text>();
            textX3 = objHistoryPage.transform.Find("Table/ContentLines").GetComponent<Text>();
            textX10 = objHistoryPage.transform.Find("Table/ContentMoney").GetComponent<Text>();
            textX4 = objHistoryPage.transform.Find("Table/ContentNickName").GetComponent<Text>();
            #endregion

            #region History
            // For the history table, ShowHistoryPage puts session IDs in textNoX30, dates in
            // textNoX10, total bet in textNouPrizeValue, bet in textNoBetValue, description in
            // textNoPrizeValue and total prize in textNoTotalBetValue.
            textNoX30 = objNoHistoryPage.transform.Find("Table/ContentValueID").GetComponent<Text>();
            textNoX10 = objNoHistoryPage.transform.Find("Table/ContentDate").GetComponent<Text>();
            textNouPrizeValue = objNoHistoryPage.transform.Find("Table/ContentTotalBetValue").GetComponent<Text>();
            textNoBetValue = objNoHistoryPage.transform.Find("Table/ContentValue").GetComponent<Text>();
            textNoPrizeValue = objNoHistoryPage.transform.Find("Table/ContentLines").GetComponent<Text>();
            textNoTotalBetValue = objNoHistoryPage.transform.Find("Table/ContentMoney").GetComponent<Text>();
            #endregion

            Button_Dropdown = PanelJackpot.transform.Find("F_PageTop/Dropdown").GetComponent<Button>();
            dropdownText = Button_Dropdown.transform.Find("Text").GetComponent<Text>();
            Dropdown = PanelJackpot.transform.Find("Dropdown").gameObject;
            Button_Jackpot = Dropdown.transform.Find("Jackpot").GetComponent<Button>();
            Button_Prize = Dropdown.transform.Find("Prize").GetComponent<Button>();
            Button_Bonus = Dropdown.transform.Find("Bonus").GetComponent<Button>();

            Button_Before = popupContainer.transform.Find("B_Left").GetComponent<Button>();
            Button_Next = popupContainer.transform.Find("B_Right").GetComponent<Button>();
            Button_Close = popupContainer.transform.Find("B_Close").GetComponent<Button>();

            hotPanel = popupContainer.transform.Find("P_Loading").gameObject;

            Button_Close.onClick.AddListener(ClosePanel);
            Button_Next.onClick.AddListener(NextPage);
            Button_Before.onClick.AddListener(BeforePage);

            Button_Dropdown.onClick.AddListener(ToggleDropdown);
            Button_Jackpot.onClick.AddListener(Dropdown_Jackpot);
            Button_Prize.onClick.AddListener(Dropdown_Prize);
            Button_Bonus.onClick.AddListener(Dropdown_Bonus);
        }

        /// <summary>
        /// Lazily loads the popup through CowboyManager and wires it. Later accesses reuse the same
        /// object, because ClosePanel only hides it.
        /// </summary>
        public GameObject Container
        {
            get
            {
                if (popupContainer == null)
                {
                    CowboyManager.Instance.LoadObjectPopup("popup_statistics", out popupContainer);
                    initObjects();
                }
                // Moved to the end of its parent's children on every access, so Unity UI draws it
                // over its siblings.
                popupContainer.transform.SetAsLastSibling();
                return popupContainer;
            }
        }

        public void GetHistory(int page)
        {
            GameManager.Instance.Connector.GetHistoryCowboy(page, CallHistory_One);
            Container.SetActive(true);
        }

        /// <summary>
        /// type picks the statistic: 1, 2, or any other value, which falls to the last branch.
        /// </summary>
        public void GetStatistic(int type, int page)
        {
            CurrentPage = page;
            GameManager.Instance.Connector.GetStatisticCowboy(type, page, CallJackPot_One);
            // Reading Container here also builds the popup on first use, which sets the fields
            // below and the ones the reply handler uses.
            Container.SetActive(true);
            // The dropdown entry for the type now shown is disabled; type 2, for example, leaves
            // only Jackpot and Bonus clickable.
            Button_Jackpot.interactable = type != 1;
            Button_Prize.interactable = type != 2;
            Button_Bonus.interactable = type != 3;

            if (type == 1)
            {
                dropdownText.text = "X2000";
                txtTitle.text = "Stat_X2000";
            }
            else if (type == 2)
            {
                dropdownText.text = "X500";
                txtTitle.text = "Stat_X500";
            }
            else
            {
                dropdownText.text = "X200";
                txtTitle.text = "Stat_X200";
            }
        }

        /// <summary>
        /// Puts paging back on the first page with both arrows visible and empties both tables, so
        /// the next open starts from scratch.
        /// </summary>
        private void Reset()
        {
            CurrentPage = 1;
            MaxPage = 10;
            Button_Next.gameObject.SetActive(true);
            Button_Before.gameObject.SetActive(true);
            ResetJackpot();
            ResetHistory();
        }

        /// <summary>
        /// Empties the jackpot columns. This is needed before each refill because ShowJackPotPage
        /// appends to them.
        /// </summary>
        private void ResetJackpot()
        {
            textX30.text = string.Empty;
            txtHistoryPage.text = string.Empty;
            textX4.text = string.Empty;
            textX3.text = string.Empty;
            textX10.text = string.Empty;
        }

        /// <summary>
        /// Empties the history columns, which ShowHistoryPage appends to.
        /// </summary>
        private void ResetHistory()
        {
            textNoX30.text = string.Empty;
            textNoX10.text = string.Empty;
            textNouPrizeValue.text = string.Empty;
            textNoBetValue.text = string.Empty;
            textNoPrizeValue.text = string.Empty;
            textNoTotalBetValue.text = string.Empty;
        }

        /// <summary>
        /// Reply handler for GetStatistic: shows the jackpot panel, hides history, raises the
        /// loading overlay, records the total and page count, then draws the rows.
        /// </summary>
        public void CallJackPot_One(StatisticModel item)
        {
            PanelJackpot.SetActive(true);
            PanelHistory.SetActive(false);
            hotPanel.SetActive(true);

            total = item.total;
            // A total of 1 to 10 fits on one page.
            if (total > 0 && total <= TABLE_ROW)
            {
                LenghtList = 1;
            }
            else if (total > TABLE_ROW)
            {
                // A partial last page counts: 25 rows give 3 pages. At zero or below, the
                // previous value is kept.
                LenghtList = (total + TABLE_ROW - 1) / TABLE_ROW;
            }

            ShowJackPotPage(item);
        }

        /// <summary>
        /// Appends one line per row to every column, so the columns line up row by row; the caller
        /// must clear them first. With Selected 3 the type column shows each row's description;
        /// otherwise it shows a fixed label.
        /// </summary>
        public void ShowJackPotPage(StatisticModel item)
        {
            var models = item.results;
            MaxPage = models.Count;

            for (int i = 0; i < MaxPage; i++)
            {
                txtHistoryPage.text += Utils.FormatDateTime(models[i].createdDate) + "\n";
                textX30.text += GetGameName(models[i].roomID) + "\n";
                textX4.text += GetPlayeNickName(models[i].nickname) + "\n";
                textX10.text += Utils.NumberGroup(models[i].totalPrizeValue) + "\n";

                if (Selected == 1)
                {
                    textX3.text += "Jackpot\n";
                }
                else if (Selected == 2)
                {
                    textX3.text += "Prize\n";
                }
                else if (Selected == 3)
                {
                    textX3.text += models[i].description + "\n";
                }

                // Kept per row alongside the text; spinList[2], for example, is the spin ID of the
                // third row on this page.
                spinList[i] = models[i].spinID.ToString();
                prizeList[i] = models[i].prizeData;
                linesList[i] = models[i].lineData;
            }
            hotPanel.SetActive(false);
        }

        /// <summary>
        /// Reply handler for GetHistory. It follows the same flow as CallJackPot_One but for the
        /// history panel, and it sets the title itself.
        /// </summary>
        public void CallHistory_One(HistoryModel item)
        {
            PanelJackpot.SetActive(false);
            PanelHistory.SetActive(true);
            txtTitle.text = "Stat_Detail";
            hotPanel.SetActive(true);
            total = item.total;

            if (total > 0 && total <= TABLE_ROW)
            {
                LenghtList = 1;
            }
            else if (total > TABLE_ROW)
            {
                LenghtList = (total + TABLE_ROW - 1) / TABLE_ROW;
            }

            ShowHistoryPage(item);
        }

        // lịch sử quay của người chơi
        public void ShowHistoryPage(HistoryModel item)
        {
            var models = item.results;
            MaxPage = models.Count;
            // Each row adds one line to every history column, with amounts passed through
            // Utils.NumberGroup.
            for (int i = 0; i < MaxPage; i++)
            {
                textNoX30.text += models[i].sessionID + "\n";
                textNoX10.text += Utils.FormatDateTime(models[i].createdDate) + "\n";
                textNoBetValue.text += Utils.NumberGroup(models[i].betValue) + "\n";
                textNouPrizeValue.text += Utils.NumberGroup(models[i].totalBetValue) + "\n";
                textNoTotalBetValue.text += Utils.NumberGroup(models[i].totalPrizeValue) + "\n";
                textNoPrizeValue.text += models[i].description + "\n";
            }
            hotPanel.SetActive(false);
        }

        // Bật tắt dropdown
        private void ToggleDropdown()
        {
            if (Dropdown.activeSelf)
                Dropdown.SetActive(false);
            else
                Dropdown.SetActive(true);
        }

        #endregion

        #region EventHandle

        /// <summary>
        /// The three dropdown handlers differ only in the type. Each stores it in Selected, clears
        /// the table, requests page 1 of that type and then closes the dropdown.
        /// </summary>
        private void Dropdown_Jackpot()
        {
            Selected = 1;
            ResetJackpot();
            GetStatistic(Selected, 1);
            Dropdown.SetActive(false);
        }

        private void Dropdown_Prize()
        {
            Selected = 2;
            ResetJackpot();
            GetStatistic(Selected, 1);
            Dropdown.SetActive(false);
        }

        private void Dropdown_Bonus()
        {
            Selected = 3;
            ResetJackpot();
            GetStatistic(Selected, 1);
            Dropdown.SetActive(false);
        }

        /// <summary>
        /// Resets paging and tables so a reopen starts at page 1, then hides the popup rather than
        /// destroying it.
        /// </summary>
        private void ClosePanel()
        {
            txtTitle.text = string.Empty;
            Reset();
            popupContainer.SetActive(false);
        }

        /// <summary>
        /// Moves forward while CurrentPage is below LenghtList. At the last page the arrow hides
        /// and the current page is requested again; for example, a total of 25 gives LenghtList 3,
        /// so Next from page 3 stays on page 3.
        /// </summary>
        private void NextPage()
        {
            hotPanel.SetActive(true);
            if (CurrentPage < LenghtList)
            {
                ++CurrentPage;
                Button_Before.gameObject.SetActive(true);
            }
            else
            {
                Button_Next.gameObject.SetActive(false);
            }
            // The panel on show decides which request runs. Its table is cleared first because the
            // reply appends rows.
            if (PanelHistory.activeSelf)
            {
                ResetHistory();
                GetHistory(CurrentPage);
            }
            else if (PanelJackpot.activeSelf)
            {
                ResetJackpot();
                GetStatistic(Selected, CurrentPage);
            }
        }

        /// <summary>
        /// Mirror of NextPage: it stops at page 1, where the Before arrow hides and page 1 is
        /// requested again.
        /// </summary>
        private void BeforePage()
        {
            hotPanel.SetActive(true);
            if (CurrentPage > 1)
            {
                --CurrentPage;
                Button_Next.gameObject.SetActive(true);
            }
            else
            {
                Button_Before.gameObject.SetActive(false);
            }

            if (PanelHistory.activeSelf)
            {
                ResetHistory();
                GetHistory(CurrentPage);
            }
            else if (PanelJackpot.activeSelf)
            {
                ResetJackpot();
                GetStatistic(Selected, CurrentPage);
            }
        }
        #endregion

        #region character
        /// <summary>
        /// Returns "X500" for room 5 and the passed name for any other room.
        /// </summary>
        private string GetGameName(int roomID, string game)
        {
            if (roomID == 5)
                return "X500";
            return game;
        }

        /// <summary>
        /// Maps rooms 1 to 5 to a label; any other ID gives an empty string. It fills the room
        /// column of the jackpot table.
        /// </summary>
        private string GetGameName(int roomID)
        {
            var gameName = string.Empty;
            if (roomID == 1)
                gameName = "x1000";
            else if (roomID == 2)
                gameName = "x500";
            else if (roomID == 3)
                gameName = "x200";
            else if (roomID == 4)
                gameName = "x100";
            else if (roomID == 5)
                gameName = "x500_VIP";
            return gameName;
        }

        /// <summary>
        /// Room 1 or below picks the label by value 1 to 3, and rooms 2 to 4 ignore value. Any
        /// other room, or any other value, gives an empty string.
        /// </summary>
        private string GetGameName(int roomID, int value)
        {
            var gameName = string.Empty;
            if (roomID <= 1)
            {
                if (value == 1)
                    gameName = "X2000";
                else if (value == 2)
                    gameName = "Jackpot";
                else if (value == 3)
                    gameName = "X10000";
            }
            else if (roomID == 2)
            {
                gameName = "X500";
            }
            else if (roomID == 3)
            {
                gameName = "X200";
            }
            else if (roomID == 4)
            {
                gameName = "X100";
            }
            return gameName;
        }

        /// <summary>
        /// Cuts names longer than 16 characters down to their first 16, so a 20-character name
        /// loses its last 4.
        /// </summary>
        private string GetPlayeNickName(string playerName)
        {
            return playerName.Length > 16 ? playerName.Substring(0, 16) : playerName;
        }

        /// <summary>
        /// Counts ';'-separated entries, including empty ones: "a;b;c" gives 3 and "a;" gives 2.
        /// Null or empty input gives 0.
        /// </summary>
        private int ArryLines(string line)
        {
            if (!string.IsNullOrEmpty(line))
            {
                var lines = new List<string>(line.Split(';').ToList());
                return lines.Count;
            }
            return 0;
        }
        #endregion
    }
}
