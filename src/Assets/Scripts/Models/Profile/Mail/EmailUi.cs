/*
 * Drives one inbox row: Awake finds its child widgets by fixed paths and hooks up the row and gift
 * buttons, Init fills the row and shows it, and Hide clears and hides it so the same object can be
 * filled again. Clicking the row reports the message as read through the Connector, recolors it
 * and passes emailId to CallBackWhenChoose. Clicking the gift button passes emailId to
 * CallbackWhenDelete on gift rows or shows a popup otherwise. Both callbacks must be set again
 * after each Hide, since Hide clears them.
 */
using System;
using Assets.Scripts.Profile.Mail;
using UnityEngine;
using UnityEngine.UI;
using Tortanix.Scripts.Connection;

namespace Assets.Scripts.Models.Profile.Mail
{
	public class EmailUi : MonoBehaviour
	{
		private Action<int> callBackWhenChoose;
		private Action<int> callbackWhenDelete;

		private Image imageAvatar;
		private Text txtEmailTitle;
		private Text txtEmailSender;
		private Text txtEmailTime;
		private Text txtEmailIntroduce;
		private Button buttonViewEmail;
		private Button button;

		private int emailId;

		private Sprite avatarDefault;

		private string giftClaimed = "type_button_claimed";
		private string giftUnClaim = "type_button_unclaim";

		private Image bg;
		private bool isGift;

	    /// <summary>
	    /// Shared by every row and built once on the first click, so all rows hand the Connector
	    /// the same unread-count refresh.
	    /// </summary>
	    private static Action callback;

		void Awake()
		{
			bg = transform.GetComponent<Image>();
			imageAvatar = transform.Find("inbox_talk_icon/ava_img").GetComponent<Image>();
			avatarDefault = imageAvatar.sprite;
			txtEmailTitle = transform.Find("txt_title").GetComponent<Text>();
			txtEmailSender = transform.Find("btn_star/txt_star").GetComponent<Text>();
			txtEmailTime = transform.Find("img_bg_unread/img_unread/txt_time").GetComponent<Text>();
			txtEmailIntroduce = transform.Find("txt_content").GetComponent<Text>();
			buttonViewEmail = transform.Find("get_gift_img/get_gift").GetComponent<Button>();
			button = transform.GetComponent<Button>();

			buttonViewEmail.onClick.AddListener(OnClickClaimGift);
			button.onClick.AddListener(ActiveMessage);
		}

		public void Init(int inboxId, int messageType, string title, string sender, string arrivalTime,
			string previewContent, bool pIsGift, int pIsRead)
		{
			gameObject.SetActive(true);
			emailId = inboxId;
		    txtEmailTitle.text = (messageType != 3 ? "Tin tức: " : "Thông báo: ") + title;
		    // isGift is only taken from pIsGift when messageType is not 3, and Hide does not reset
		    // it.
		    if (messageType != 3) isGift = pIsGift;
			txtEmailSender.text = sender;
		    txtEmailTime.text = ActiveMessage(arrivalTime);
			txtEmailIntroduce.text = previewContent;
			// Only hides the gift button; Hide turns it back on so a reused row starts with it
			// visible.
			if (!pIsGift) buttonViewEmail.gameObject.SetActive(false);
			// 0 means unread and gets the lighter color; any other value uses the read color that
			// ActiveMessage also applies.
			if (pIsRead == 0)
			{
				bg.color = new Color32(46, 47, 140, 255);
			}
			else
			{
				bg.color = new Color32(29, 25, 86, 255);
			}
		}

		/// <summary>
		/// Runs Utils.ReplaceMessage with 0 first, then rewrites the tags: if that call leaves
		/// "&lt;b&gt;9:30&lt;/b&gt;" as is, the result is a newline, a tab and 9:30.
		/// </summary>
		private string ActiveMessage(string input)
		{
			string output = string.Empty;
			output = Utils.ReplaceMessage(0, input);
			output = output.Replace("<br/>", string.Empty);
			output = output.Replace("<b>", "\n\t");
			output = output.Replace("</b>", string.Empty);
			output = output.Replace("</color>", string.Empty);
			return output;
		}

		private void ActiveMessage()
		{
			Connector connector = BDontDestroySingleton<GameManager>.Instance.Connector;
		    callback = callback ??
		               (callback = () => BSingleton<LobbyManager>.Instance.LobbyController.GetMessageUnread());
		    connector.UpdateInboxStatus(emailId, callback);

			bg.color = new Color32(29, 25, 86, 255);

			// Invoked without a null check, so CallBackWhenChoose must be set before the row is
			// clicked.
			callBackWhenChoose.Invoke(emailId);
		}

		/// <summary>
		/// Callback when claim
		/// </summary>
		private void OnClickClaimGift()
		{
			if (isGift)
			{
				callbackWhenDelete.Invoke(emailId);
			}
			else
			{
                BDontDestroySingleton<PopupManager>.Instance.ShowMessage("Tin này không phải có quà tặng.", 3f);
			}
		}

		public void Hide()
		{
			this.emailId = 0;
			if (txtEmailTitle != null)
			{
				txtEmailTitle.text = string.Empty;
			}
			if (txtEmailSender != null)
			{
				txtEmailSender.text = string.Empty;
			}
			if (txtEmailTime != null)
			{
				txtEmailTime.text = string.Empty;
			}
			if (txtEmailIntroduce != null)
			{
				txtEmailIntroduce.text = string.Empty;
			}
			if (buttonViewEmail != null)
			{
				buttonViewEmail.gameObject.SetActive(true);
			}

			bg.color = new Color(0, 0, 0, 76f);
			gameObject.SetActive(false);
		    callbackWhenDelete = null;
		    callBackWhenChoose = null;
		}

		/// <summary>
		/// Action when selected
		/// </summary>
		public Action<int> CallBackWhenChoose
		{
			get { return callBackWhenChoose; }
			set { callBackWhenChoose = value; }
		}

		/// <summary>
		/// Action when delete
		/// </summary>
		public Action<int> CallbackWhenDelete
		{
			get { return callbackWhenDelete; }
			set { callbackWhenDelete = value; }
		}
	}
}
