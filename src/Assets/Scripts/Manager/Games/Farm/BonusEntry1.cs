/*
 * Represents one pickable bonus tile. Init caches the light child, its prize text and the
 * AnimationControl, and must run before any other member. The Open methods mark the tile as opened
 * and play an animation, while SetPrize reveals a prize in two steps.
 */
using Assets.Scripts.Common.Utilities;
using OpenFramework;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Tortanix.Scripts.Manager.Games.Farm
{
	public class BonusEntry1 : MonoBehaviour
	{
		public int Id;

		private Text m_TxtBonusPrize;

		private GameObject m_Light;

		private int m_PrizeValue;

		private AnimationControl m_AnimationControl;

		public bool IsOpen;

		public void Init()
		{
			IsOpen = false;
			m_AnimationControl = GetComponent<AnimationControl>();
			m_Light = transform.Find(StringDecryptor.Decrypt(03776)).gameObject;
			m_TxtBonusPrize = m_Light.transform.Find(StringDecryptor.Decrypt(03737)).GetComponent<Text>();
			Reset();
		}

		public void OpenWin()
		{
			IsOpen = true;
			m_AnimationControl.Play(StringDecryptor.Decrypt(03730));
		}

		public void OpenKey()
		{
			IsOpen = true;
			m_AnimationControl.Play(StringDecryptor.Decrypt(03719));
		}

		public void OpenBonus()
		{
			IsOpen = true;
			m_AnimationControl.Play(StringDecryptor.Decrypt(03705));
		}

		public void SetOpen()
		{
			IsOpen = true;
		}

		public void SetValue(long value)
		{
			if (value > 0)
			{
				m_TxtBonusPrize.text = UpdateStringValue(value);
			}
			else
			{
				m_TxtBonusPrize.text = string.Empty;
			}
		}

		/// <summary>
		/// A negative prize clears the text; zero or more starts the reveal.
		/// </summary>
		public void SetPrize(int prizeValue, int multiplier)
		{
			if (prizeValue >= 0)
			{
				StartCoroutine(IeCountdownXMultiplier(prizeValue, multiplier));
			}
			else
			{
				m_TxtBonusPrize.text = string.Empty;
			}
		}

		private IEnumerator IeCountdownXMultiplier(int prizeValue, int multiplier)
		{
			m_Light.gameObject.SetActive(value: true);
			// Integer division first shows the base prize; after 0.8 s the full prize replaces it
			// when multiplier is above 1. For example, prize 300 with multiplier 3 shows 100, then
			// 300. A multiplier of 0 throws.
			m_PrizeValue = prizeValue / multiplier;
			m_TxtBonusPrize.text = UpdateStringValue(m_PrizeValue);
			yield return new WaitForSeconds(0.8f);
			if (multiplier > 1)
			{
				m_TxtBonusPrize.text = UpdateStringValue(prizeValue);
			}
		}

		public void Reset()
		{
			IsOpen = false;
			// Makes the tile clickable and unopened again, ready for the next round.
			GetComponent<Button>().interactable = true;
			m_Light.gameObject.SetActive(value: false);
			m_TxtBonusPrize.text = string.Empty;
			m_AnimationControl.Stop();
		}

		private string UpdateStringValue(long value)
		{
			return Utils.NumberGroup(value);
		}
	}
}
