/*
 * Runs the farm bonus round as an ISubGame. Show copies the prize list and multiplier from the
 * model, then either opens the bonus view or, when the game is minimized, plays an effect and
 * starts a five-second countdown that opens all prizes at once. Server results arrive through
 * CoreData.OnResultBonus, which is subscribed only while the component is enabled; a minimized
 * game ends the round directly through StopGame. The cached prizes let OnShowMainGame reopen the
 * view when the player returns to the farm game.
 */
using Tortanix.Scripts.Enums;
using Tortanix.Scripts.Managers.Games.MultiGames;
using OpenFramework;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Tortanix.Scripts.Manager.Games.Farm
{
	public class BonusController : FarmBehaviour, ISubGame
	{
		private List<long> m_BonusDatas = new List<long>();

		private float m_Multiplier = 0f;

		private bool m_IsPlayingPortrait;

		private int m_AutoTimes = 5;

		private bool m_IsPlaying;

		private ISubGame m_LastGame;

		private void OnEnable()
		{
			CoreData.OnResultBonus += new CoreData.EventResultBonus(ResultBonus);
			MultiGameManager.OnShowMainGame += new MultiGameManager.EventShowMainGame(OnShowMainGame);
		}

		private void OnDisable()
		{
			CoreData.OnResultBonus -= new CoreData.EventResultBonus(ResultBonus);
			MultiGameManager.OnShowMainGame -= new MultiGameManager.EventShowMainGame(OnShowMainGame);
		}

		/// <summary>
		/// Reopens the view only while the minimized countdown is still running, using the data
		/// cached by ConvertBonusData.
		/// </summary>
		private void OnShowMainGame(EGame game)
		{
			if (game == EGame.Farm && m_IsPlayingPortrait)
			{
				View.BonusView.Show(m_BonusDatas, m_Multiplier);
			}
		}

		public void PlayBonus(int bonusId)
		{
			FarmManager.Instance.Hub.PlayBonusGame(bonusId);
		}

		public void PlayBonusAll()
		{
			FarmManager.Instance.Hub.PlayBonusGameAll();
		}

		public IEnumerator IePlayBonusAll()
		{
			yield return new WaitForSeconds(2f);
			PlayBonusAll();
		}

		public void ResultBonus(bool isAll)
		{
			if (!FarmManager.Instance.IsPlayingMinimize)
			{
				if (!isAll)
				{
					View.BonusView.ResultBonus(Model.BonusData.CurrentTurn, Model.BonusData.BonusPrizeID);
				}
				else
				{
					View.BonusView.ShowResultAll(Model.BonusData.TotalPrizeValue);
				}
			}
			else
			{
				StopGame();
			}
		}

		public void StopGame()
		{
			Controller.CanPlayBonus = false;
			// The shown win is the bonus prize plus the spin's pay-line prize.
			View.MenuView.SetUIWinValue(Model.BonusData.PrizeValue + Model.GamePlayer.SpinData.PayLinePrizeValue);
			View.MenuView.SetBtnX2(Controller.CanPlayX2);
			Hide();
		}

		public void ConvertBonusData()
		{
			m_BonusDatas.Clear();
			for (int i = 0; i < Model.BonusData.BonusItemsData.Count; i++)
			{
				m_BonusDatas.Add(Model.BonusData.BonusItemsData[i].PrizeValue);
			}
			// The multiplier comes from the first item alone, so an empty item list throws here.
			m_Multiplier = Model.BonusData.BonusItemsData[0].Multiplier;
		}

		public void Show()
		{
			ConvertBonusData();
			if (!FarmManager.Instance.IsPlayingMinimize)
			{
				View.BonusView.Show(m_BonusDatas, m_Multiplier);
				return;
			}
            View.EffectMinimize.EffectBonus();
            m_IsPlayingPortrait = true;
			m_AutoTimes = 5;
			StartCoroutine(IeShowBtnAuto());
		}

		public void Hide()
		{
			FarmManager.Instance.OnBonusGameEnd();
		}

		private IEnumerator IeShowBtnAuto()
		{
			// Each pass waits a second and counts down. Starting from 5, the fifth tick reaches 0,
			// calls PlayBonusAll and clears the flag, which ends the loop and stops OnShowMainGame
			// from reopening the view.
			while (m_IsPlayingPortrait)
			{
				yield return new WaitForSeconds(1f);
				if (m_AutoTimes >= 1)
				{
					m_AutoTimes--;
				}
				if (m_AutoTimes <= 0)
				{
					Controller.BonusController.PlayBonusAll();
					m_IsPlayingPortrait = false;
				}
			}
		}

		public void PlayStart()
		{
			m_IsPlaying = true;
		}

		public void PlayPause()
		{
			m_IsPlaying = false;
		}

		public void PlayResume()
		{
			m_IsPlaying = true;
			View.MenuView.SetButtonInBonusFree();
		}

		public void PlayOne()
		{
		}

		public void PlayFast()
		{
		}

		public void PlayStop()
		{
			m_IsPlaying = false;
		}

		public bool IsPlaying()
		{
			return m_IsPlaying;
		}

		void ISubGame.SetLastGame(ISubGame lastGame)
		{
			m_LastGame = lastGame;
		}

		ISubGame ISubGame.GetLastGame()
		{
			return m_LastGame;
		}

		public void PlayLostConnect()
		{
		}
	}
}
