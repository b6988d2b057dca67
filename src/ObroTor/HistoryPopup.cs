/*
 * Drives a three-tab history popup for game play, cash in and cash out. Picking a tab fetches that
 * tab's records from the server connector and deserializes the JSON with Newtonsoft.Json. Records
 * show ten rows per page, with up to ten numbered page buttons and next/previous buttons. Awake
 * resolves references and clones the row and page-button templates once; Show then opens the play
 * tab, which starts a fetch, and each fetch callback hides the loading panel, sets the page count
 * and renders page 0. currentPage and pageCount are single fields shared by all three tabs, and
 * both cash tabs share one data array.
 */
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json;

namespace ObroTor
{
	/// <summary>
	/// Popup whose rows and page buttons are built once in Awake and then refilled on every fetch
	/// or page change.
	/// </summary>
	public class HistoryPopup:BasePopup
	{
		private GameObject playView;
		private GameObject cashInView;
		private GameObject cashOutView;

		private Button exitButton;
		private Button playViewButton;
		private Button cashInViewButton;
		private Button cashOutViewButton;

		private Image playViewImage;
		private Image cashInViewImage;
		private Image cashOutViewImage;

		/// <summary>
		/// Tab background sprites swapped onto the three tab images whenever a tab is picked.
		/// </summary>
		private Sprite selectedTabPlaySprite;
		private Sprite unselectedTabPlaySprite;
		private Sprite selectedTabCashInSprite;
		private Sprite unselectedTabCashInSprite;
		private Sprite selectedTabCashOutSprite;
		private Sprite unselectedTabCashOutSprite;

		/// <summary>
		/// Scene templates found by name; initFractBar keeps each as the first entry of its list
		/// and clones it to fill the rest.
		/// </summary>
		private Button firstPlayPageButton;
		private Button firstCashInPageButton;
		private Button firstCashOutPageButton;
		private HistoryGameElement playHistoryElement;
		private HistoryCashElement cashInHistoryElement;
		private HistoryCashElement cashOutHistoryElement;
		private Button nextPlayPageButton;
		private Button previousPlayPageButton;
		private Button nextCashInPageButton;
		private Button previousCashInPageButton;
		private Button nextCashOutPageButton;
		private Button previousCashOutPageButton;
		/// <summary>
		/// Page-index sprites used by the page buttons of all three tabs, not only the play tab.
		/// </summary>
		private Sprite playPageNormalSprite;
		private Sprite playPageActiveSprite;

		/// <summary>
		/// Each list holds exactly ten rows after initFractBar, the template plus nine clones.
		/// </summary>
		private List<HistoryGameElement> playElements;
		private List<HistoryCashElement> cashInElements;
		private List<HistoryCashElement> cashOutElements;

		private List<Button> playPageNumberButtons;
		private List<Button> cashInPageNumberButtons;
		private List<Button> cashOutPageNumberButtons;

		/// <summary>
		/// Play records from the last play fetch; indexed as page * 10 + row by the play renderer.
		/// </summary>
		private HistoryPlayModel[] playHistoryData;
		/// <summary>
		/// Filled by both the cash-in and cash-out callbacks, so it holds whichever cash tab loaded
		/// last; both cash renderers read it.
		/// </summary>
		private HistoryTransaction[] cashInHistoryData;
		/// <summary>
		/// Zero-based page last rendered on any tab; next/previous buttons step from it.
		/// </summary>
		private int currentPage;
		/// <summary>
		/// Page count of the last fetched tab, recomputed on each fetch response.
		/// </summary>
		private int pageCount;

		/// <summary>
		/// Must run before anything else here because every other method uses the references, lists
		/// and listeners set up in it; Awake calls it for that reason.
		/// </summary>
		public void CreateReference ()
		{
			playView = transform.Find ("Play_view").gameObject;
			cashInView = transform.Find ("Cash_in_view").gameObject;
			cashOutView = transform.Find ("Cash_out_view").gameObject;

			exitButton = gameObject.FindChildByName<Button> ("Exit_button");
			exitButton.onClick.AddListener (onExitButtonTouched);

			playViewButton = gameObject.FindChildByName<Button> ("Play_view_button");
			playViewButton.onClick.AddListener (onPlayViewButtonTouched);

			playViewImage = playViewButton.GetComponent<Image> ();

			cashInViewButton = gameObject.FindChildByName<Button> ("Cash_in_view_button");
			cashInViewButton.onClick.AddListener (onCashInViewButtonTouched);

			cashInViewImage = cashInViewButton.GetComponent<Image> ();

			cashOutViewButton = gameObject.FindChildByName<Button> ("Cash_out_view_button");
			cashOutViewButton.onClick.AddListener (onCashOutViewButtonTouched);

			cashOutViewImage = cashOutViewButton.GetComponent<Image> ();

			selectedTabPlaySprite = PrefabManager.LoadPopupSprite ("unselected_tab_play");
			unselectedTabPlaySprite = PrefabManager.LoadPopupSprite ("unselected_tab_cash_in");
			selectedTabCashInSprite = PrefabManager.LoadPopup2Sprite ("unselected_tab_cash_out");
			unselectedTabCashInSprite = PrefabManager.LoadPopup2Sprite ("unselected_tab_center");
			selectedTabCashOutSprite = PrefabManager.LoadPopupSprite ("unselected_tab_left");
			unselectedTabCashOutSprite = PrefabManager.LoadPopupSprite ("unselected_tab_right");

			firstPlayPageButton = gameObject.FindChildByName<Button> ("First_play_page_button");
			firstCashInPageButton = gameObject.FindChildByName<Button> ("First_cash_in_page_button");
			firstCashOutPageButton = gameObject.FindChildByName<Button> ("First_cash_out_page_button");

			nextPlayPageButton = gameObject.FindChildByName<Button> ("Next_play_page_button");
			previousPlayPageButton = gameObject.FindChildByName<Button> ("Previous_play_page_button");
			nextCashInPageButton = gameObject.FindChildByName<Button> ("Next_cash_in_page_button");
			previousCashInPageButton = gameObject.FindChildByName<Button> ("Previous_cash_in_page_button");
			nextCashOutPageButton = gameObject.FindChildByName<Button> ("Next_cash_out_page_button");
			previousCashOutPageButton = gameObject.FindChildByName<Button> ("Previous_cash_out_page_button");
			nextPlayPageButton.onClick.AddListener (onNextPlayPageButtonTouched);
			previousPlayPageButton.onClick.AddListener (onPreviousPlayPageButtonTouched);
			nextCashInPageButton.onClick.AddListener (onNextCashInPageButtonTouched);
			previousCashInPageButton.onClick.AddListener (onPreviousCashInPageButtonTouched);
			nextCashOutPageButton.onClick.AddListener (onNextCashOutPageButtonTouched);
			previousCashOutPageButton.onClick.AddListener (onPreviousCashOutPageButtonTouched);

			playPageNormalSprite = PrefabManager.LoadPopupSprite ("page_index_normal");
			playPageActiveSprite = PrefabManager.LoadPopupSprite ("page_index_active");

			playHistoryElement = gameObject.FindChildByName<HistoryGameElement> ("Play_element");
			cashInHistoryElement = gameObject.FindChildByName<HistoryCashElement> ("Cash_in_element");
			cashOutHistoryElement = gameObject.FindChildByName<HistoryCashElement> ("Cash_out_element");

			Text localize;

			// Each call applies a localization key to the child at the given path, covering the
			// three tab labels and the four column headers of each view.
			localize = MyLocalization.GetLocalize (this.gameObject, "Play_view_button/TextLocalize", "btnPlayView");
			localize = MyLocalization.GetLocalize (this.gameObject, "Cash_in_view_button/TextLocalize2", "tvTitle_in");
			localize = MyLocalization.GetLocalize (this.gameObject, "Cash_out_view_button/TextLocalize3", "tvTitle_out");
			localize = MyLocalization.GetLocalize (this.gameObject, "Play_view/tv1", "tvDate");
			localize = MyLocalization.GetLocalize (this.gameObject, "Play_view/tv2", "tvPlayer");
			localize = MyLocalization.GetLocalize (this.gameObject, "Play_view/tv3", "tvMoney");
			localize = MyLocalization.GetLocalize (this.gameObject, "Play_view/tv4", "tvWinLose");
			localize = MyLocalization.GetLocalize (this.gameObject, "Cash_in_view/tv1", "tvDate");
			localize = MyLocalization.GetLocalize (this.gameObject, "Cash_in_view/tv2", "tvMoney");
			localize = MyLocalization.GetLocalize (this.gameObject, "Cash_in_view/tv3", "tvNoidung");
			localize = MyLocalization.GetLocalize (this.gameObject, "Cash_in_view/tv4", "tvWinLose");
			localize = MyLocalization.GetLocalize (this.gameObject, "Cash_out_view/tv1", "tvDate");
			localize = MyLocalization.GetLocalize (this.gameObject, "Cash_out_view/tv2", "tvMoney");
			localize = MyLocalization.GetLocalize (this.gameObject, "Cash_out_view/tv3", "tvNoidung");
			localize = MyLocalization.GetLocalize (this.gameObject, "Cash_out_view/tv4", "tvWinLose");

			// Must come after the template lookups above, since it initializes and clones those
			// objects.
			initFractBar ();
		}

		void initFractBar ()
		{
			// Each row template is initialized before it is hidden and cloned.
			playHistoryElement.CreateReference ();
			cashInHistoryElement.CreateReference ();
			cashOutHistoryElement.CreateReference ();

			// Templates are hidden before cloning, so every clone starts inactive too; rows become
			// visible only when a page has a record for them.
			playHistoryElement.gameObject.SetActive (false);
			cashInHistoryElement.gameObject.SetActive (false);
			cashOutHistoryElement.gameObject.SetActive (false);

			playElements = new List<HistoryGameElement> ();
			playElements.Add (playHistoryElement);
			// Template plus nine clones gives ten rows, matching the ten-records-per-page stride
			// page * 10 + i used when rendering.
			for (int i = 0; i < 9; i++) {
				Transform elementTransform = Instantiate (playHistoryElement.gameObject).transform;
				elementTransform.SetParent (playHistoryElement.transform.parent);
				// SetParent keeps the world transform by default, which can leave the clone scaled
				// under the UI parent, so the local scale is reset.
				elementTransform.transform.localScale = Vector3.one;
				playElements.Add (elementTransform.GetComponent<HistoryGameElement> ());
			}

			cashInElements = new List<HistoryCashElement> ();
			cashInElements.Add (cashInHistoryElement);
			for (int i = 0; i < 9; i++) {
				Transform elementTransform = Instantiate (cashInHistoryElement.gameObject).transform;
				elementTransform.SetParent (cashInHistoryElement.transform.parent);
				elementTransform.transform.localScale = Vector3.one;
				cashInElements.Add (elementTransform.GetComponent<HistoryCashElement> ());
			}

			cashOutElements = new List<HistoryCashElement> ();
			cashOutElements.Add (cashOutHistoryElement);
			for (int i = 0; i < 9; i++) {
				Transform elementTransform = Instantiate (cashOutHistoryElement.gameObject).transform;
				elementTransform.SetParent (cashOutHistoryElement.transform.parent);
				elementTransform.transform.localScale = Vector3.one;
				cashOutElements.Add (elementTransform.GetComponent<HistoryCashElement> ());
			}

			playPageNumberButtons = new List<Button> ();
			playPageNumberButtons.Add (firstPlayPageButton);
			// The template button stands for page 1 at index 0; the clones are labelled 2 to 10
			// and map to indices 1 to 9, so at most ten pages can be chosen by number.
			for (int i = 2; i <= 10; i++) {
				Transform buttonTransform = Instantiate (firstPlayPageButton.gameObject).transform;
				buttonTransform.SetParent (firstPlayPageButton.transform.parent);
				buttonTransform.transform.localScale = Vector3.one;
				buttonTransform.GetComponentInChildren<Text> ().text = i.ToString ();
				playPageNumberButtons.Add (buttonTransform.GetComponent<Button> ());
				// Copied to a per-iteration local because a for-loop variable is one variable
				// shared by all lambdas; capturing i would make every button see its final value
				// 11.
				int pageIndex = i - 1;
				buttonTransform.GetComponent<Button> ().onClick.AddListener (() => onPagePlayNumberTouched (pageIndex));
			}
			// The template's index is fixed at 0, so it gets a named handler instead of a captured
			// lambda.
			firstPlayPageButton.onClick.AddListener (onFirstPlayPageButtonTouched);

			cashInPageNumberButtons = new List<Button> ();
			cashInPageNumberButtons.Add (firstCashInPageButton);
			// Same layout as the play page buttons, bound to the cash-in page handler.
			for (int i = 2; i <= 10; i++) {
				Transform buttonTransform = Instantiate (firstCashInPageButton.gameObject).transform;
				buttonTransform.SetParent (firstCashInPageButton.transform.parent);
				buttonTransform.transform.localScale = Vector3.one;
				buttonTransform.GetComponentInChildren<Text> ().text = i.ToString ();
				cashInPageNumberButtons.Add (buttonTransform.GetComponent<Button> ());
				int pageIndex = i - 1;
				buttonTransform.GetComponent<Button> ().onClick.AddListener (() => onPageCashInNumberTouched (pageIndex));
			}
			firstCashInPageButton.onClick.AddListener (onFirstCashInPageButtonTouched);

			cashOutPageNumberButtons = new List<Button> ();
			cashOutPageNumberButtons.Add (firstCashOutPageButton);
			// Same layout again, bound to the cash-out page handler.
			for (int i = 2; i <= 10; i++) {
				Transform buttonTransform = Instantiate (firstCashOutPageButton.gameObject).transform;
				buttonTransform.SetParent (firstCashOutPageButton.transform.parent);
				buttonTransform.transform.localScale = Vector3.one;
				buttonTransform.GetComponentInChildren<Text> ().text = i.ToString ();
				cashOutPageNumberButtons.Add (buttonTransform.GetComponent<Button> ());
				int pageIndex = i - 1;
				buttonTransform.GetComponent<Button> ().onClick.AddListener (() => onPageCashOutNumberTouched (pageIndex));
			}
			firstCashOutPageButton.onClick.AddListener (onFirstCashOutPageButtonTouched);
		}

		void Awake ()
		{
			CreateReference ();
		}

		public void Show ()
		{
			// BasePopup's OnShow runs first; then the play tab is selected, which also fetches its
			// data, so opening always starts on play history.
			OnShow ();
			onPlayViewButtonTouched ();
		}

		//MARK: ACTION
		void onPlayViewButtonTouched ()
		{
			// Shows only the play view and sets the tab sprites, then shows the loading panel and
			// requests play history; onGetHistoryPlayDone renders the reply.
			playView.SetActive (true);
			cashInView.SetActive (false);
			cashOutView.SetActive (false);
			playViewImage.sprite = selectedTabPlaySprite;
			cashInViewImage.sprite = unselectedTabCashInSprite;
			cashOutViewImage.sprite = unselectedTabCashOutSprite;
			// showErrorPopup is handed to the loading panel as its callback, which shows a
			// connection-error popup.
			Singleton<UIManager>.Instance.PopupPanel.ShowLoading (() => showErrorPopup ());
			GameManager.Instance.Connector.GetHistoryGameFishing2 (onGetHistoryPlayDone);
		}

		void onCashInViewButtonTouched ()
		{
			// Same tab switch for cash in; the reply goes to onGetHistoryCashInDone.
			playView.SetActive (false);
			cashInView.SetActive (true);
			cashOutView.SetActive (false);
			playViewImage.sprite = unselectedTabPlaySprite;
			cashInViewImage.sprite = selectedTabCashInSprite;
			cashOutViewImage.sprite = unselectedTabCashOutSprite;
			Singleton<UIManager>.Instance.PopupPanel.ShowLoading (() => showErrorPopup ());
			GameManager.Instance.Connector.GetHistoryCashInFishing2 (onGetHistoryCashInDone);
		}

		void onCashOutViewButtonTouched ()
		{
			// Same tab switch for cash out; the reply goes to onGetHistoryCashOutDone.
			playView.SetActive (false);
			cashInView.SetActive (false);
			cashOutView.SetActive (true);
			playViewImage.sprite = unselectedTabPlaySprite;
			cashInViewImage.sprite = unselectedTabCashInSprite;
			cashOutViewImage.sprite = selectedTabCashOutSprite;
			Singleton<UIManager>.Instance.PopupPanel.ShowLoading (() => showErrorPopup ());
			GameManager.Instance.Connector.GetHistoryCashOutFishing2 (onGetHistoryCashOutDone);
		}

		void showErrorPopup ()
		{
			// Shows the localized connection-error text with a close-popup command and no
			// priority.
			Singleton<UIManager>.Instance.PopupPanel.ShowCommandPopup (MyLocalization.GetText ("popupErrorConnection"), COMMAND_SERVER.CLOSE_POPUP, POPUP_LEVEL_PRIORITY.NONE);
		}

		//MARK: GET DATA
		void onGetHistoryPlayDone (string json)
		{
			// Raw-JSON overload: hides loading and renders at once, with no server error check.
			Singleton<UIManager>.Instance.PopupPanel.HideLoading ();
			onGetHistoryPlayDonePriv (json);
		}

		/// <summary>
		/// Overload taking the wrapped response; the connector's delegate type decides which
		/// overload it receives. If CheckErrorFromServerAPI returns false, nothing is rendered and
		/// the view keeps its previous rows.
		/// </summary>
		void onGetHistoryPlayDone (ResponseData data)
		{
			Singleton<UIManager>.Instance.PopupPanel.HideLoading ();
			if (!AppUtils.CheckErrorFromServerAPI (data, COMMAND_SERVER.NONE, true))
				return;
			onGetHistoryPlayDonePriv (data.data);
		}

		void onGetHistoryCashInDone (string json)
		{
			Singleton<UIManager>.Instance.PopupPanel.HideLoading ();
			// Passes the cash-in buttons and rows so the shared cash renderer fills the cash-in
			// view.
			onGetHistoryCashDone (json, cashInPageNumberButtons, cashInElements, nextCashInPageButton, previousCashInPageButton);
		}

		void onGetHistoryCashInDone (ResponseData data)
		{
			Singleton<UIManager>.Instance.PopupPanel.HideLoading ();
			if (!AppUtils.CheckErrorFromServerAPI (data, COMMAND_SERVER.NONE, true))
				return;
			onGetHistoryCashDone (data.data, cashInPageNumberButtons, cashInElements, nextCashInPageButton, previousCashInPageButton);
		}

		void onGetHistoryCashOutDone (string json)
		{
			Singleton<UIManager>.Instance.PopupPanel.HideLoading ();
			// Passes the cash-out buttons and rows to the same shared renderer.
			onGetHistoryCashDone (json, cashOutPageNumberButtons, cashOutElements, nextCashOutPageButton, previousCashOutPageButton);
		}

		void onGetHistoryCashOutDone (ResponseData data)
		{
			Singleton<UIManager>.Instance.PopupPanel.HideLoading ();
			if (!AppUtils.CheckErrorFromServerAPI (data, COMMAND_SERVER.NONE, true))
				return;
			onGetHistoryCashDone (data.data, cashOutPageNumberButtons, cashOutElements, nextCashOutPageButton, previousCashOutPageButton);
		}

		void onGetHistoryPlayDonePriv (string json)
		{
			playHistoryData = JsonConvert.DeserializeObject<HistoryPlayModel[]> (json);
			// Ceiling of Length / 10 by integer division: 25 records give 24 / 10 + 1 = 3 pages
			// and 10 give 1. An empty array gives -1 / 10 + 1 = 0 + 1 = 1, since C# division
			// truncates toward zero, so one page shows with every row hidden.
			pageCount = (playHistoryData.Length - 1) / 10 + 1;
			// Buttons below pageCount show and the rest hide: with 3 pages, buttons 1 to 3 show
			// and 4 to 10 hide. Over 100 records still shows only ten buttons.
			for (int i = 0; i < playPageNumberButtons.Count; i++) {
				if (i < pageCount) {
					playPageNumberButtons [i].gameObject.SetActive (true);
				} else {
					playPageNumberButtons [i].gameObject.SetActive (false);
				}
			}
			// Rendering page 0 also resets currentPage for the new data.
			onPagePlayNumberTouched (0);
		}

		/// <summary>
		/// Shared by both cash tabs; the caller supplies that tab's buttons, rows and next/previous
		/// buttons, while the records always go into cashInHistoryData.
		/// </summary>
		void onGetHistoryCashDone (string json, List<Button> pageIndexes, List<HistoryCashElement> elements, Button nextButton, Button prevousButton)
		{
			cashInHistoryData = JsonConvert.DeserializeObject<HistoryTransaction[]> (json);
			pageCount = (cashInHistoryData.Length - 1) / 10 + 1;
			for (int i = 0; i < pageIndexes.Count; i++) {
				if (i < pageCount) {
					pageIndexes [i].gameObject.SetActive (true);
				} else {
					pageIndexes [i].gameObject.SetActive (false);
				}
			}
			onPageCashTouchedPriv (0, pageIndexes, elements, nextButton, prevousButton);
		}

		//MARK: PAGE_NUMBER
		void onPagePlayNumberTouched (int page)
		{
			// page is the zero-based index bound to the button in initFractBar.
			onPagePlayTouchedPriv (page, playPageNumberButtons);
		}

		void onPageCashInNumberTouched (int page)
		{
			onPageCashTouchedPriv (page, cashInPageNumberButtons, cashInElements, nextCashInPageButton, previousCashInPageButton);
		}

		void onPageCashOutNumberTouched (int page)
		{
			onPageCashTouchedPriv (page, cashOutPageNumberButtons, cashOutElements, nextCashOutPageButton, previousCashOutPageButton);
		}

		//MARK: Next/Previous Page
		void onNextPlayPageButtonTouched ()
		{
			// Next and previous shift the shared currentPage by one; the renderers hide them at
			// the ends, so only pages 0 to min(pageCount, 10) - 1 can be reached this way.
			onPagePlayTouchedPriv (currentPage + 1, playPageNumberButtons);
		}

		void onPreviousPlayPageButtonTouched ()
		{
			onPagePlayTouchedPriv (currentPage - 1, playPageNumberButtons);
		}

		void onNextCashInPageButtonTouched ()
		{
			onPageCashTouchedPriv (currentPage + 1, cashInPageNumberButtons, cashInElements, nextCashInPageButton, previousCashInPageButton);
		}

		void onPreviousCashInPageButtonTouched ()
		{
			onPageCashTouchedPriv (currentPage - 1, cashInPageNumberButtons, cashInElements, nextCashInPageButton, previousCashInPageButton);
		}

		void onNextCashOutPageButtonTouched ()
		{
			onPageCashTouchedPriv (currentPage + 1, cashOutPageNumberButtons, cashOutElements, nextCashOutPageButton, previousCashOutPageButton);
		}

		void onPreviousCashOutPageButtonTouched ()
		{
			onPageCashTouchedPriv (currentPage - 1, cashOutPageNumberButtons, cashOutElements, nextCashOutPageButton, previousCashOutPageButton);
		}

		//MARK: PAGE TICK
		void onPagePlayTouchedPriv (int page, List<Button> pageIndexes)
		{
			// Stores the page for next/previous, then hides previous on the first page.
			currentPage = page;
			if (page == 0) {
				previousPlayPageButton.gameObject.SetActive (false);
			} else {
				previousPlayPageButton.gameObject.SetActive (true);
			}
			// Next hides on the last reachable page, capped by the ten buttons: pageCount 3 hides
			// it on page 2, pageCount 14 hides it on page 9, so records past the hundredth are
			// never shown.
			if (page >= Math.Min (pageCount, pageIndexes.Count) - 1) {
				nextPlayPageButton.gameObject.SetActive (false);
			} else {
				nextPlayPageButton.gameObject.SetActive (true);
			}
			// All index buttons are reset to the normal sprite before the current one is marked
			// active.
			for (int i = 0; i < pageIndexes.Count; i++) {
				pageIndexes [i].GetComponent<Image> ().sprite = playPageNormalSprite;
			}
			pageIndexes [page].GetComponent<Image> ().sprite = playPageActiveSprite;
			// Row i of page p shows record p * 10 + i: with 25 records, page 2 fills rows 0 to 4
			// from records 20 to 24 and hides rows 5 to 9.
			for (int i = 0; i < playElements.Count; i++) {
				if (page * 10 + i < playHistoryData.Length) {
					playElements [i].gameObject.SetActive (true);
					HistoryPlayModel modelItem = playHistoryData [page * 10 + i];
					// The room id gets a '#' prefix, and Amount, held as a string, is parsed to
					// long before money formatting.
					playElements [i].SetInfo (modelItem.Action_time, "#" + modelItem.Room_id, AppUtils.formatMoney4 (long.Parse (modelItem.Amount)), modelItem.Description);
				} else {
					playElements [i].gameObject.SetActive (false);
				}
			}
		}

		/// <summary>
		/// Same paging rules as the play renderer, driven by the caller's buttons and rows and
		/// reading cashInHistoryData for either cash tab.
		/// </summary>
		void onPageCashTouchedPriv (int page, List<Button> pageIndexes, List<HistoryCashElement> cashElements, Button nextButton, Button prevousButton)
		{
			currentPage = page;
			if (page == 0) {
				prevousButton.gameObject.SetActive (false);
			} else {
				prevousButton.gameObject.SetActive (true);
			}
			if (page >= Math.Min (pageCount, pageIndexes.Count) - 1) {
				nextButton.gameObject.SetActive (false);
			} else {
				nextButton.gameObject.SetActive (true);
			}
			for (int i = 0; i < pageIndexes.Count; i++) {
				pageIndexes [i].GetComponent<Image> ().sprite = playPageNormalSprite;
			}
			pageIndexes [page].GetComponent<Image> ().sprite = playPageActiveSprite;
			for (int i = 0; i < cashElements.Count; i++) {
				if (page * 10 + i < cashInHistoryData.Length) {
					cashElements [i].gameObject.SetActive (true);
					HistoryTransaction modelItem = cashInHistoryData [page * 10 + i];
					// The \n in the date format puts the date and time on two lines; Amount and
					// Balance are already numeric and are formatted directly.
					cashElements [i].SetInfo (modelItem.CreatedTime.ToString("dd-MM-yyyy\nHH:mm:ss"), AppUtils.formatMoney4 (modelItem.Amount), AppUtils.formatMoney4 (modelItem.Balance), modelItem.Description);
				} else {
					cashElements [i].gameObject.SetActive (false);
				}
			}
		}

		void onExitButtonTouched ()
		{
			// Closing goes through the popup panel's HideHistoryPopup.
			Singleton<UIManager>.Instance.PopupPanel.HideHistoryPopup ();
		}

		void onFirstPlayPageButtonTouched ()
		{
			// First-page buttons route to index 0 through the same handlers as the numbered
			// buttons.
			onPagePlayNumberTouched (0);
		}

		void onFirstCashInPageButtonTouched ()
		{
			onPageCashInNumberTouched (0);
		}

		void onFirstCashOutPageButtonTouched ()
		{
			onPageCashOutNumberTouched (0);
		}
	}

	/// <summary>
	/// Row model for both cash tabs, filled by JsonConvert from the response array. Newtonsoft
	/// matches JSON property names to these public properties, and the private fields only back
	/// them. CreatedTime arrives as a DateTime and is formatted by the cash renderer.
	/// </summary>
	public class HistoryTransaction
	{
		private long _transId;
		private DateTime _createdTime;
		private string _serviceName;
		private long _amount;
		private string _description;
		private long _balance;

		public long TransID {
			get { return _transId; }
			set { _transId = value; }
		}

		public DateTime CreatedTime {
			get { return _createdTime; }
			set { _createdTime = value; }
		}

		public string ServiceName {
			get { return _serviceName; }
			set { _serviceName = value; }
		}

		public long Amount {
			get { return _amount; }
			set { _amount = value; }
		}

		public string Description {
			get { return _description; }
			set { _description = value; }
		}

		public long Balance {
			get { return _balance; }
			set { _balance = value; }
		}
	}
}
