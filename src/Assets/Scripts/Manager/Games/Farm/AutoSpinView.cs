/*
 * Drives the farm game's auto-spin panel. The Main container's fixed-count buttons start a local
 * auto spin at once. The SpinAll button opens the Auto container, where a spin count, a jackpot
 * stop and two balance limits are gathered into m_Config and sent to the server-side auto
 * controller. Init must run first, since it resolves every child and wires every listener; Show
 * and Hide only switch containers.
 */
using Assets.Scripts.Common.Utilities;
using OpenFramework;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Tortanix.Scripts.Models.Games.Farm;

namespace Tortanix.Scripts.Manager.Games.Farm
{
	public class AutoSpinView : FarmBehaviour
	{
		private GameObject m_MainContainer;

		private GameObject m_AutoContainer;

		private Button m_BtnClose;

		private Button m_BtnSpin10;

		private Button m_BtnSpin50;

		private Button m_BtnSpin100;

		private Button m_BtnSpin1000;

		private Button m_BtnSpin5000;

		private Button m_BtnSpinAll;

		private Button m_BtnStart;

		private Toggle m_ToggleJackpot;

		private InputField m_InputLow;

		private InputField m_InputHigh;

		private Button m_BtnSpinCount;

		private Text m_TxtSpinCount;

		private GameObject m_BoardSpinCount;

		private Button m_BtnSpin50Time;

		private Button m_BtnSpin100Time;

		private Button m_BtnSpin200Time;

		private Button m_BtnSpin500Time;

		private Button m_BtnSpin1000Time;

		private Button m_BtnSpin2000Time;

		/// <summary>
		/// Set only in OnBtnSpinAllClick, so it holds the balance from when the Auto container was
		/// last opened, not the live balance.
		/// </summary>
		private long m_DefaultMoney;

		/// <summary>
		/// Sent as the SpinCount condition; OnBtnSpinAllClick resets it to 5000 and SelectSpinCount
		/// overwrites it.
		/// </summary>
		private int m_SpinCount = 2000;

		/// <summary>
		/// Mirrors m_ToggleJackpot.isOn and is kept in sync only through the toggle's
		/// onValueChanged listener.
		/// </summary>
		private bool m_BJackpot;

		/// <summary>
		/// Reused for every start: List is replaced on each OnBtnStartClick, while Lines, RoomId
		/// and MoneyType come from the last OnBtnSpinAllClick.
		/// </summary>
		private AutoServerConfig m_Config = new AutoServerConfig();

		/// <summary>
		/// Children are found by fixed names, so if a hierarchy name changes, Find returns null and
		/// the following call throws. Call once, because each call adds another listener to every
		/// button.
		/// </summary>
		public void Init()
		{
			m_MainContainer = base.transform.Find("Main").gameObject;
			m_AutoContainer = base.transform.Find("Auto").gameObject;
			m_BtnSpin10 = m_MainContainer.transform.Find("BtnSpin10").GetComponent<Button>();
			m_BtnSpin50 = m_MainContainer.transform.Find("BtnSpin50").GetComponent<Button>();
			m_BtnSpin100 = m_MainContainer.transform.Find("BtnSpin100").GetComponent<Button>();
			m_BtnSpin1000 = m_MainContainer.transform.Find("BtnSpin1000").GetComponent<Button>();
			m_BtnSpin5000 = m_MainContainer.transform.Find("BtnSpin5000").GetComponent<Button>();
			m_BtnSpinAll = m_MainContainer.transform.Find("BtnSpinALl").GetComponent<Button>();
			m_BtnClose = base.transform.Find("BtnClose").GetComponent<Button>();
			m_BtnStart = m_AutoContainer.transform.Find("BtnStart").GetComponent<Button>();
			m_ToggleJackpot = m_AutoContainer.transform.Find("ToggleJackpot").GetComponent<Toggle>();
			m_InputLow = m_AutoContainer.transform.Find("InputLowBalance").GetComponent<InputField>();
			m_InputHigh = m_AutoContainer.transform.Find("InputHighBalance").GetComponent<InputField>();
			m_BtnSpinCount = m_AutoContainer.transform.Find("SpinCount").GetComponent<Button>();
			m_TxtSpinCount = m_BtnSpinCount.transform.Find("TxtSpinNumber").GetComponent<Text>();
			m_BoardSpinCount = m_AutoContainer.transform.Find("Board").gameObject;
			m_BtnSpin50Time = m_BoardSpinCount.transform.Find("BtnSpin50Time").GetComponent<Button>();
			m_BtnSpin100Time = m_BoardSpinCount.transform.Find("BtnSpin100Time").GetComponent<Button>();
			m_BtnSpin200Time = m_BoardSpinCount.transform.Find("BtnSpin200Time").GetComponent<Button>();
			m_BtnSpin500Time = m_BoardSpinCount.transform.Find("BtnSpin500Time").GetComponent<Button>();
			m_BtnSpin1000Time = m_BoardSpinCount.transform.Find("BtnSpin1000Time").GetComponent<Button>();
			m_BtnSpin2000Time = m_BoardSpinCount.transform.Find("BtnSpin2000Time").GetComponent<Button>();
			m_BtnClose.onClick.AddListener(OnBtnCloseClick);
			m_BtnSpin10.onClick.AddListener(OnBtnSpin10Click);
			m_BtnSpin50.onClick.AddListener(OnBtnSpin50Click);
			m_BtnSpin100.onClick.AddListener(OnBtnSpin100Click);
			m_BtnSpin1000.onClick.AddListener(OnBtnSpin1000Click);
			m_BtnSpin5000.onClick.AddListener(OnBtnSpin5000Click);
			m_BtnSpinAll.onClick.AddListener(OnBtnSpinAllClick);
			m_BtnSpinCount.onClick.AddListener(OnBtnSpinCountClick);
			m_BtnSpin50Time.onClick.AddListener(OnBntSpinCount50Click);
			m_BtnSpin100Time.onClick.AddListener(OnBntSpinCount100Click);
			m_BtnSpin200Time.onClick.AddListener(OnBntSpinCount200Click);
			m_BtnSpin500Time.onClick.AddListener(OnBntSpinCount500Click);
			m_BtnSpin1000Time.onClick.AddListener(OnBntSpinCount1000Click);
			m_BtnSpin2000Time.onClick.AddListener(OnBntSpinCount2000Click);
			m_ToggleJackpot.onValueChanged.AddListener(OnToggleJackpot);
			m_BtnStart.onClick.AddListener(OnBtnStartClick);
		}

		public void Show()
		{
			base.gameObject.SetActive(value: true);
			// Only Main is activated; Auto stays hidden until OnBtnSpinAllClick, because Hide
			// switched it off.
			m_MainContainer.SetActive(value: true);
		}

		public void Hide()
		{
			m_MainContainer.SetActive(value: false);
			m_AutoContainer.SetActive(value: false);
			base.gameObject.SetActive(value: false);
		}

		/// <summary>
		/// Setting isOn to false fires onValueChanged when the toggle was on, so m_BJackpot is
		/// cleared too through OnToggleJackpot.
		/// </summary>
		private void Reset()
		{
			m_ToggleJackpot.isOn = false;
			m_InputLow.text = string.Empty;
			m_InputHigh.text = string.Empty;
		}

		/// <summary>
		/// Used by the fixed-count buttons: starts the local auto spin with autoIndex as given and
		/// closes the panel without building a server config.
		/// </summary>
		private void OnAutoSpinModelClick(int autoIndex)
		{
			FarmManager.Instance.PlayAutoSpin();
			Controller.StartAutoSpin(autoIndex);
			Hide();
		}

		/// <summary>
		/// Snapshots the balance of the current money type so the balance limits are checked
		/// against it.
		/// </summary>
		private void OnBtnSpinAllClick()
		{
			m_AutoContainer.SetActive(value: true);
			m_SpinCount = 5000;
			m_TxtSpinCount.text = Utils.NumberGroup(m_SpinCount);
			if (Model.MoneyType == MoneyType.Zeni)
			{
				m_DefaultMoney = Model.ZeniBalance;
			}
			else
			{
				m_DefaultMoney = Model.ZonBalance;
			}
			Reset();
			// Room, line and money settings are copied at this point, so the config keeps these
			// values until the panel is opened again.
			m_Config.Lines = Model.LineNumber;
			m_Config.RoomId = Model.RoomId;
			m_Config.MoneyType = Model.MoneyType;
		}

		private void OnBtnSpinCountClick()
		{
			if (m_BoardSpinCount.activeSelf)
			{
				m_BoardSpinCount.SetActive(value: false);
			}
			else
			{
				m_BoardSpinCount.SetActive(value: true);
			}
		}

		private void SelectSpinCount(int spinCount)
		{
			m_TxtSpinCount.text = Utils.NumberGroup(spinCount);
			m_BoardSpinCount.SetActive(value: false);
			m_SpinCount = spinCount;
		}

		private void UpdateJackpotCondition()
		{
			m_BJackpot = m_ToggleJackpot.isOn;
		}

		private void OnBtnStartClick()
		{
			// Conditions go in a fixed order: spin count, then the optional jackpot stop, then the
			// two balance limits.
			ConditionModel item = new ConditionModel
			{
				Condition = ECondition.SpinCount,
				Value = m_SpinCount
			};
			// A fresh list each time, so a start aborted by a validation message leaves no stale
			// conditions for the next attempt.
			m_Config.List = new List<ConditionModel>();
			m_Config.List.Add(item);
			if (m_BJackpot)
			{
				ConditionModel item2 = new ConditionModel
				{
					Condition = ECondition.WinJackpot
				};
				m_Config.List.Add(item2);
			}
			if (!string.IsNullOrEmpty(m_InputHigh.text))
			{
				// A decrypted substring is removed before parsing; TryParse then rejects
				// non-numeric or overflowing text.
				string text = m_InputHigh.text.Replace(StringDecryptor.Decrypt(03792), string.Empty);
				// This input becomes BalanceDownTo and must satisfy 0 <= value < m_DefaultMoney.
				// With a snapshot of 10,000, an entry of 8,000 passes, while 10,000 or 12,000
				// shows the message and aborts the start.
				if (!long.TryParse(text, out long result) || long.Parse(text) < 0 || long.Parse(text) >= m_DefaultMoney)
				{
					View.MessageView.ShowMessage(StringDecryptor.Decrypt(03870), MessageView.ButtonType.Ok, StringDecryptor.Decrypt(03925));
					return;
				}
				ConditionModel item3 = new ConditionModel
				{
					Condition = ECondition.BalanceDownTo,
					Value = long.Parse(text)
				};
				m_Config.List.Add(item3);
			}
			if (!string.IsNullOrEmpty(m_InputLow.text))
			{
				string text2 = m_InputLow.text.Replace(StringDecryptor.Decrypt(03792), string.Empty);
				// This input becomes BalanceUpTo and must be strictly above the snapshot: with
				// 10,000 captured, 15,000 passes and 10,000 is rejected.
				if (!long.TryParse(text2, out long result2) || long.Parse(text2) < 0 || long.Parse(text2) <= m_DefaultMoney)
				{
					View.MessageView.ShowMessage(StringDecryptor.Decrypt(03808), MessageView.ButtonType.Ok, StringDecryptor.Decrypt(03925));
					return;
				}
				ConditionModel item4 = new ConditionModel
				{
					Condition = ECondition.BalanceUpTo,
					Value = long.Parse(text2)
				};
				m_Config.List.Add(item4);
			}
			// Both flags are set before StartAutoServer is called, so they are already true when
			// the auto controller begins.
			Controller.IsAutoServer = true;
			Controller.IsAutoSpin = true;
			Controller.AutoController.StartAutoServer(m_Config);
			Hide();
		}

		private void OnBtnCloseClick()
		{
			Hide();
		}

		private void OnBtnSpin10Click()
		{
			OnAutoSpinModelClick(10);
		}

		private void OnBtnSpin50Click()
		{
			OnAutoSpinModelClick(50);
		}

		private void OnBtnSpin100Click()
		{
			OnAutoSpinModelClick(100);
		}

		private void OnBtnSpin1000Click()
		{
			OnAutoSpinModelClick(1000);
		}

		private void OnBtnSpin5000Click()
		{
			OnAutoSpinModelClick(5000);
		}

		private void OnBntSpinCount50Click()
		{
			SelectSpinCount(50);
		}

		private void OnBntSpinCount100Click()
		{
			SelectSpinCount(100);
		}

		private void OnBntSpinCount200Click()
		{
			SelectSpinCount(500);
		}

		private void OnBntSpinCount500Click()
		{
			SelectSpinCount(1000);
		}

		private void OnBntSpinCount1000Click()
		{
			SelectSpinCount(2000);
		}

		private void OnBntSpinCount2000Click()
		{
			SelectSpinCount(5000);
		}

		private void OnToggleJackpot(bool isOn)
		{
			UpdateJackpotCondition();
		}
	}
}
