/*
 * A two-button confirm popup. Show activates the object, sets the message and any given button
 * captions, and wires each button to run its own optional callback and then hide the popup. Parts
 * are looked up in Awake only, with no guard against running before it.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class MessageConfirm : MonoBehaviour
{
	private Text ms;

	private Button btYes;

	private Button btNo;

	public MessageConfirm()
	{
	}

	private void Awake()
	{
		this.Init();
	}

	private void Init()
	{
		this.FindParts();
	}

	private void FindParts()
	{
		this.ms = base.transform.Find(StringDecryptor.Decrypt(611270586)).gameObject.GetComponent<Text>();
		this.btYes = base.transform.Find(StringDecryptor.Decrypt(611270537)).gameObject.GetComponent<Button>();
		this.btNo = base.transform.Find(StringDecryptor.Decrypt(611270621)).gameObject.GetComponent<Button>();
	}

	public void Show(string _msg, string yesTitle = null, string noTitle = null, Action _yesCB = null, Action _noCB = null)
	{
		base.gameObject.SetActive(true);
		this.ms.text = _msg;
		// A null or empty title leaves the button's caption as it was, so a caption from an
		// earlier Show call stays.
		if (!string.IsNullOrEmpty(yesTitle))
		{
			this.btYes.GetComponentInChildren<Text>().text = yesTitle.ToUpper();
		}
		if (!string.IsNullOrEmpty(noTitle))
		{
			this.btNo.GetComponentInChildren<Text>().text = noTitle.ToUpper();
		}
		Utils.ClickListener(this.btYes, delegate
		{
			if (_yesCB != null)
			{
				_yesCB();
			}
			this.Hide();
		});
		Utils.ClickListener(this.btNo, delegate
		{
			if (_noCB != null)
			{
				_noCB();
			}
			this.Hide();
		});
	}

	public void Hide()
	{
		base.gameObject.SetActive(false);
	}
}
