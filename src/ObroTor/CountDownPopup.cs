/*
 * Shows a countdown popup. Show starts one coroutine; if a count is already running, that one is
 * stopped first, so only one count runs at a time. Each second the coroutine updates the number,
 * plays a tick and calls the update action.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace ObroTor
{
	/// <summary>
	/// A message with the seconds left, counting down once a second. At zero it closes and runs
	/// the timeout action; closing it before that cancels the action.
	/// </summary>
	public class CountDownPopup : BasePopup
	{
		private Text messageDisplay_txt;
		private Text timeText;
		private Button closeButton;
		private Coroutine counting;

		private void Awake()
		{
			messageDisplay_txt = MiniDragonUtils.FindChildByName<Text>(gameObject, "messageDisplay_txt");
			timeText = MiniDragonUtils.FindChildByName<Text>(gameObject, "TxtTime");
			closeButton = MiniDragonUtils.FindChildByName<Button>(gameObject, "btn_Close");
			closeButton.onClick.AddListener(() => Singleton<UIManager>.Instance.PopupPanel.HideCountDownPopup());
		}

		public void Show(string content, int time, UnityAction onTimeUpdate, UnityAction onTimeOut)
		{
			OnShow();
			messageDisplay_txt.text = content;
			if (counting != null) StopCoroutine(counting);
			counting = StartCoroutine(Count(time, onTimeUpdate, onTimeOut));
		}

		public override void OnHide()
		{
			if (counting != null) StopCoroutine(counting);
			counting = null;
			base.OnHide();
		}

		private IEnumerator Count(int time, UnityAction onTimeUpdate, UnityAction onTimeOut)
		{
			// For example, a time of 3 shows 3, 2 and 1 one second apart, then 0, and the timeout
			// follows. A time of 0 or less goes straight to the timeout.
			for (int left = time; left > 0; left--)
			{
				timeText.text = left.ToString();
				BSingleton<AudioManager>.Instance.PlayCountDownSound();
				if (onTimeUpdate != null) onTimeUpdate();
				yield return new WaitForSeconds(1f);
			}
			timeText.text = "0";
			// Cleared before hiding, so that if hiding reaches OnHide, this coroutine is not
			// stopped before the timeout action runs.
			counting = null;
			Singleton<UIManager>.Instance.PopupPanel.HideCountDownPopup();
			if (onTimeOut != null) onTimeOut();
		}
	}
}
