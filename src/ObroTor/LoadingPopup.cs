using System;
using UnityEngine;

namespace ObroTor
{
	/// <summary>
	/// The wait sign over the screen while a request is out. If it is still up after the time
	/// limit, it goes away and the caller's timeout action runs.
	/// </summary>
	public class LoadingPopup : MonoBehaviour
	{
		private const float TimeOut = 15f;
		private Action onTimeOut;

		public void Show(Action callBack)
		{
			onTimeOut = callBack;
			gameObject.SetActive(true);
			transform.SetAsLastSibling();
			CancelInvoke("TimeOutLoading");
			Invoke("TimeOutLoading", TimeOut);
		}

		public void Hide()
		{
			CancelInvoke("TimeOutLoading");
			onTimeOut = null;
			gameObject.SetActive(false);
		}

		private void TimeOutLoading()
		{
			Action action = onTimeOut;
			Hide();
			if (action != null) action();
		}
	}
}
