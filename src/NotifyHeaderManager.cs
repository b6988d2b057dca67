/*
 * Shows a scrolling header ticker of win announcements. GetNotify turns server notify models into
 * formatted strings in a queue. Update dequeues them one at a time, at most every four seconds,
 * into a pooled label that tweens linearly from the start position to the end position over ten
 * seconds. Init creates the label template, so it must run before queued messages are displayed.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Utility;
using Tortanix.Scripts.Models.Common;

public class NotifyHeaderManager : BSingleton<NotifyHeaderManager>
{
	private NotifyEntry entryText;

	private float timeAnimationNotify;

	private List<NotifyEntry> listNotifyEntry = new List<NotifyEntry>();

	private float timeWait;

	private Vector2 posForStart = new Vector2(700f, 0f);

	private Vector2 posForEnd = new Vector2(-750f, 0f);

	private List<string> listGetNotify = new List<string>();

	private Queue<string> queueNotify = new Queue<string>();

	private bool isInit;

	public void Init()
	{
		if (!isInit)
		{
			InitGetElement();
			InitProperties();
			InitData();
			isInit = true;
		}
	}

    void InitGetElement()
    {
        var label = transform.Find("Label");
        entryText = label.gameObject.AddComponent<NotifyEntry>();
    }

	void InitProperties()
	{
		timeAnimationNotify = 10f;
	}

	public void SetPosition(bool isShowTable)
	{
		// When the table is hidden the header sits at y 333; when it is shown, at y 270.
		base.transform.localPosition = !isShowTable ? new Vector3(0f, 333f) : new Vector3(0f, 270f);
	}

	public void GetNotify(List<NotifyModel> notifyModels)
	{
		if (notifyModels == null)
		{
			return;
		}

		for (int i = 0; i < notifyModels.Count; i++)
		{
			GetNotifyField(notifyModels[i].GameID, notifyModels[i].Message);
		}
	}

	private void GetNotifyField(int gameID, string message)
	{
		// IDs above 1000 are offset by 1000 before the name lookup, e.g. 1103 maps to 103, "TIEN
		// LEN"; unknown IDs give an empty name.
		var gameName = (gameID <= 1000) ? GetNameGame(gameID) : GetNameGame(gameID - 1000);
		// Each ';'-separated segment adds one queue entry. A segment with at least three
		// ','-separated fields uses field 1 as room and field 2 as amount, e.g. "x,12,5000" gives
		// room 12 and amount 5000. Shorter segments insert the whole message instead.
		var list = new List<string>(message.Split(';'));
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i].Split(',').Length > 2)
			{
				var roomId = list[i].Split(',')[1];
				var money = list[i].Split(',')[2];
				queueNotify.Enqueue("Chúc Mừng Người Chơi <color=#FCD581>" + gameName + "</color> " + roomId + "\tTrúng Số Tiền Lớn " + Utils.NumberGroup(money) + " phỏm");
			}
			else
			{
				queueNotify.Enqueue("Chúc Mừng Người Chơi <color=#FCD581>" + gameName + "</color> " + message + " phỏm");
			}
		}
	}

	private void InitData()
	{
	}

	public void SetNewNotify(GameObject notify)
	{
		if (listGetNotify.Count == 0)
		{
			return;
		}

		var component = notify.GetComponent<Text>();
		component.text = listGetNotify[0];
		listGetNotify.RemoveAt(0);
	}

	private string GetNameGame(int gameId)
	{
		switch (gameId)
		{
			case 103:
				return "TIEN LEN";
			case 105:
				return "XOC DIA";
			case 101:
				return "TAI XIU";
			case 201:
				return "BAU CUA";
			case 203:
				return "CO TUONG";
		}
		switch (gameId)
		{
			case 123:
				return "POKER";
			case 303:
				return "LO TO";
			default:
				return string.Empty;
		}
	}

	private NotifyEntry GetNotifyEntry()
	{
		// Reuses the first entry whose GameObject is inactive; otherwise clones the template
		// label, parents it here at the start position and adds it to the pool.
		for (int i = 0; i < listNotifyEntry.Count; i++)
		{
			if (!listNotifyEntry[i].gameObject.activeInHierarchy)
			{
				return listNotifyEntry[i];
			}
		}

		var entryText = Instantiate(this.entryText);
		entryText.transform.SetParent(transform);
		entryText.transform.localPosition = posForStart;
		entryText.transform.localScale = Vector3.one;
		entryText.gameObject.SetActive(false);
		listNotifyEntry.Add(entryText);
		return entryText;
	}

	private void Update()
	{
		if (queueNotify.Count > 0)
		{
			timeWait -= Time.deltaTime;
			if (timeWait <= 0f)
			{
				// The four-second gap holds only while more messages wait. After the last one
				// timeWait is zeroed, so the next enqueued message shows on the next frame.
				timeWait = 4f;
				var notifyEntry = GetNotifyEntry();
				notifyEntry.gameObject.SetActive(true);
				var text = queueNotify.Dequeue();
				if (queueNotify.Count == 0)
				{
					timeWait = 0f;
				}

				notifyEntry.GetComponent<Text>().text = text;
				var tweener = notifyEntry.transform.DOLocalMove(posForEnd, timeAnimationNotify);
				tweener.SetEase(Ease.Linear);
			}
		}
	}
}
