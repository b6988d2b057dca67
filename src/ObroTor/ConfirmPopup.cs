using UnityEngine.Events;
using UnityEngine.UI;

namespace ObroTor
{
	/// <summary>
	/// A question with a yes and a no button; each closes the popup, then runs its action.
	/// </summary>
	public class ConfirmPopup : BasePopup
	{
		private Text messageDisplay_txt;
		private Text yesText;
		private Button yesButton;
		private Button noButton;
		private POPUP_LEVEL_PRIORITY popupPriority = POPUP_LEVEL_PRIORITY.NONE;
		private UnityAction onYes;
		private UnityAction onNo;

		private void Awake()
		{
			messageDisplay_txt = MiniDragonUtils.FindChildByName<Text>(gameObject, "messageDisplay_txt");
			yesButton = MiniDragonUtils.FindChildByName<Button>(gameObject, "btn_Yes");
			yesText = MiniDragonUtils.FindChildByName<Text>(yesButton.gameObject, "Text");
			noButton = MiniDragonUtils.FindChildByName<Button>(gameObject, "btn_No");
			yesButton.onClick.AddListener(OnClickYes);
			noButton.onClick.AddListener(OnClickNo);
		}

		/// <summary>
		/// A question of lower priority does not replace one of higher priority still showing.
		/// buttonOk is the text key of the yes button.
		/// </summary>
		public void Show(string content, POPUP_LEVEL_PRIORITY priority, UnityAction onClickYes, UnityAction onClickNo, string buttonOk)
		{
			if (popupPriority != POPUP_LEVEL_PRIORITY.NONE && popupPriority > priority && gameObject.activeInHierarchy)
			{
				return;
			}
			Singleton<UIManager>.Instance.PopupPanel.HideLoading();
			popupPriority = priority;
			onYes = onClickYes;
			onNo = onClickNo;
			OnShow();
			messageDisplay_txt.text = content;
			yesText.text = MyLocalization.GetText(buttonOk);
		}

		public override void OnHide()
		{
			base.OnHide();
			popupPriority = POPUP_LEVEL_PRIORITY.NONE;
		}

		private void OnClickYes()
		{
			UnityAction action = onYes;
			Singleton<UIManager>.Instance.PopupPanel.HideConfirmPopup();
			if (action != null) action();
		}

		private void OnClickNo()
		{
			UnityAction action = onNo;
			Singleton<UIManager>.Instance.PopupPanel.HideConfirmPopup();
			if (action != null) action();
		}
	}
}
