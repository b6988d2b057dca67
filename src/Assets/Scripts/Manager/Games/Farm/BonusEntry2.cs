/*
 * Wraps a second kind of bonus tile. Init caches its prize text and AnimationControl, which the
 * play, reset and prize methods then use, so Init must come first.
 */
using Assets.Scripts.Common.Utilities;
using UnityEngine;
using UnityEngine.UI;

namespace Tortanix.Scripts.Manager.Games.Farm
{
	public class BonusEntry2 : MonoBehaviour
	{
		private Text m_TxtBonusPrize;

		private AnimationControl m_AnimationControl;

		public void Init()
		{
			m_TxtBonusPrize = base.transform.Find(StringDecryptor.Decrypt(03683)).GetComponent<Text>();
			m_AnimationControl = base.gameObject.GetComponent<AnimationControl>();
		}

		public void OpenChose()
		{
			m_AnimationControl.Play(StringDecryptor.Decrypt(03659));
		}

		public void Open()
		{
			m_AnimationControl.Play(StringDecryptor.Decrypt(03770));
		}

		public void Reset()
		{
			m_TxtBonusPrize.text = string.Empty;
			m_AnimationControl.Stop();
		}

		/// <summary>
		/// Shows the string as given, with no number formatting.
		/// </summary>
		public void SetPrize(string value)
		{
			m_TxtBonusPrize.text = value;
		}
	}
}
