/*
 * A one-button message popup. Show activates the object, writes the message and wires the button
 * so that a click runs the optional callback and then hides the popup.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class MessageComand : MonoBehaviour
{
	private Text ms;

	private Button btOk;

	private bool inited;

	public MessageComand()
	{
	}

	private void Awake()
	{
		this.Init();
	}

	private void Init()
	{
		// The inited flag means parts are looked up once, even when Show calls Init before Awake
		// has run.
		if (!this.inited)
		{
			this.FindParts();
			this.inited = true;
		}
	}

	private void FindParts()
	{
		this.ms = base.transform.Find(StringDecryptor.Decrypt(611270419)).gameObject.GetComponent<Text>();
		this.btOk = base.transform.Find(StringDecryptor.Decrypt(611270502)).gameObject.GetComponent<Button>();
	}

	public void Show(string _msg, Action _clickCB = null)
	{
		this.Init();
		base.gameObject.SetActive(true);
		this.ms.text = _msg;
		Utils.ClickListener(this.btOk, delegate
		{
			if (_clickCB != null)
			{
				_clickCB();
			}
			this.Hide();
		});
	}

	public void Hide()
	{
		base.gameObject.SetActive(false);
	}
}
