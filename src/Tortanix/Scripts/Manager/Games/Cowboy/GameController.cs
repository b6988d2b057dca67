/*
 * Drives one slot game screen by wiring server events from CoreData and UI events from SpinView
 * and MenuView to sub-game controllers registered with CowboyManager, and by pushing state to the
 * views reached through View. A round runs StartSpin, which asks the hub for a spin or has
 * CowboyTrialManager produce one. Then HandleResultSpin reads Model.GamePlayer and sets the bonus,
 * free spin, X2 and jackpot flags. Once the reels stop, ResultSpin updates buttons and free spin
 * totals. The public bool fields are the state shared between these steps, and IsPlayReal chooses
 * between account balances and the local trial balance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Tortanix.Scripts.Models.Games.Cowboy;

namespace Tortanix.Scripts.Manager.Games.Cowboy
{
	public class GameController : CowboyBehaviour
	{
		/// <summary>
		/// Raised by StartSpin before each spin request, after the per-spin flags and Model spin
		/// data have been reset.
		/// </summary>
		public static event GameController.EventStartSpin OnStartSpin;

		/// <summary>
		/// Runs before OnEnable, so the sub-games are registered with CowboyManager before any
		/// server event can reach JoinGame or HandleResultSpin. Play is real whenever the
		/// GameManager slot room is nonzero.
		/// </summary>
		private void Awake()
		{
			this.InitSubGames();
			this.IsPlayReal = (BDontDestroySingleton<GameManager>.Instance.SlotRoom != 0);
		}

		/// <summary>
		/// Every handler added here is removed in OnDisable; the two lists must stay matched so a
		/// disabled controller stops receiving these static events.
		/// </summary>
		private void OnEnable()
		{
			CoreData.OnJoinGame += this.JoinGame;
			CoreData.OnResultSpin += this.HandleResultSpin;
			CoreData.OnStopAutoServer += this.HandleStopAutoServer;
			CoreData.OnUpdateJackpot += this.UpdateJackpot;
			CoreData.OnResultX2 += this.HandleResultX2;
			CoreData.OnMessage += this.HandleShowMessage;
			SpinView.OnSpinDone += this.ResultSpin;
			MenuView.OnStartSpin += this.StartSpin;
		}

		private void OnDisable()
		{
			CoreData.OnJoinGame -= this.JoinGame;
			CoreData.OnResultSpin -= this.HandleResultSpin;
			CoreData.OnStopAutoServer -= this.HandleStopAutoServer;
			CoreData.OnUpdateJackpot -= this.UpdateJackpot;
			CoreData.OnResultX2 -= this.HandleResultX2;
			CoreData.OnMessage -= this.HandleShowMessage;
			SpinView.OnSpinDone -= this.ResultSpin;
			MenuView.OnStartSpin -= this.StartSpin;
		}

		/// <summary>
		/// The normal controller becomes the current sub-game, so play starts in normal mode until
		/// a later PlayFreeSpin, PlayAutoSpin or PlayBonusGame call switches it.
		/// </summary>
		private void InitSubGames()
		{
			CowboyManager.Instance.SetNormalSpinGame(this.NormalController);
			CowboyManager.Instance.SetBonusGame(this.BonusController);
			CowboyManager.Instance.SetAutoSpinGame(this.AutoController);
			CowboyManager.Instance.SetFreeSpinGame(this.FreeController);
			CowboyManager.Instance.SetX2Game(this.X2Controller);
			CowboyManager.Instance.CurSubGame = this.NormalController;
		}

		/// <summary>
		/// Restores the session the server reports on joining; trial play returns at once. Server
		/// auto spin takes priority: it turns X2 off and resumes auto spin with the remaining
		/// count. Otherwise pending free spins switch straight into free spin mode. X2 is offered
		/// only for a nonzero money type outside free spins, and only when the server allows it.
		/// </summary>
		private void JoinGame()
		{
			if (!this.IsPlayReal)
			{
				return;
			}
			this.gamePlayer = Model.GamePlayer;
			View.MenuView.SetUISession(CowboyConst.Data);
			View.MenuView.SetUIWinValue(this.gamePlayer.SlotInfo.StartBetValue);
			View.MenuView.SetUIIconMoney(this.gamePlayer.MoneyType);
			if (this.gamePlayer.IsAutoSpinServer)
			{
				this.CanPlayX2 = false;
				this.IsAutoServer = true;
				CowboyManager.Instance.PlayAutoSpin();
				// IsAutoServer is set first, so StartAutoSpin only records the count and updates
				// the buttons without starting a local spin.
				this.StartAutoSpin(this.gamePlayer.TotalAutoSpin);
			}
			else
			{
				if (this.gamePlayer.SlotInfo.FreeSpins > 0)
				{
					CowboyManager.Instance.PlayFreeSpin();
					this.CanPlayFree = true;
				}
				if (this.CanPlayFree)
				{
					View.MenuView.SetButtonInBonusFree();
					this.IsFreeSpining = true;
					Model.TotalFreeSpin = this.gamePlayer.SlotInfo.FreeSpins;
					this.StartFreeSpin();
				}
				else
				{
					this.StartNormal();
				}
				if (this.gamePlayer.MoneyType == 0 || this.CanPlayFree)
				{
					this.CanPlayX2 = false;
				}
				else
				{
					this.CanPlayX2 = this.gamePlayer.SlotInfo.CanPlayX2Game;
				}
			}
			View.MenuView.SetBtnX2(this.CanPlayX2);
			this.UpdateWinValue(this.gamePlayer.SlotInfo.X2StartValue);
			View.HeaderView.InitJoinGame(Model.RoomId);
			View.ChangeBetView.InitInfo(Model.LineNumber, Model.RoomId, Model.MoneyType);
			this.SetTotalBet();
			this.GetFreeTicket();
			this.GetJackpot(Model.MoneyType, Model.RoomId);
			// The accumulate panel gets IsFirst true only here on join; spin results pass false.
			if (Model.AccumulateData.Items > 0)
			{
				this.ShowAccumulateGame(true);
			}
		}

		/// <summary>
		/// Runs when a spin result arrives, before the reels stop, and decides which follow-up
		/// modes the round unlocks.
		/// </summary>
		private void HandleResultSpin()
		{
			this.gamePlayer = Model.GamePlayer;
			if (this.gamePlayer.IsAutoSpinServer)
			{
				this.IsAutoSpin = true;
				this.IsAutoServer = true;
				View.NormalView.SpinView.StartSpinAutoServer();
				View.MenuView.SetUIAutoNumber(Model.TotalAutoSpin);
				View.MenuView.SetBtnSpin(true, false);
				View.MenuView.SetBtnStopAuto(true, true);
				View.MenuView.SetBtnX2(false);
				this.IsSpinDone = false;
				this.CanPlayX2 = false;
			}
			else
			{
				// Free spin mode starts when the result is itself a free spin or when the server's
				// free spin count exceeds the local one. For example, a local count of 2 and a
				// server count of 5 makes the local count 5.
				if (this.gamePlayer.SlotInfo.IsFreeSpin || this.gamePlayer.SlotInfo.FreeSpins > Model.TotalFreeSpin)
				{
					CowboyManager.Instance.PlayFreeSpin();
					Model.TotalFreeSpin = this.gamePlayer.SlotInfo.FreeSpins;
					this.CanPlayFree = true;
					this.IsFreeSpining = true;
				}
				// Bonus availability depends only on whether the model holds bonus item data for
				// this spin.
				this.CanPlayBonus = (Model.BonusData.BonusItemsData != null);
				if (this.CanPlayBonus)
				{
					CowboyManager.Instance.PlayBonusGame();
				}
				// X2 stays off after a jackpot, while any free spins remain or have been counted
				// in this run, and for money type 0. In every other case it depends on the X2
				// start value being positive.
				if (this.gamePlayer.SpinData.IsJackpot || Model.TotalFreeSpin > 0 || this.CountFree > 0 || this.gamePlayer.MoneyType == 0)
				{
					this.CanPlayX2 = false;
				}
				else
				{
					this.CanPlayX2 = (this.gamePlayer.X2Game.StartBetValue > 0L);
				}
			}
			if (this.gamePlayer.SpinData.IsAccumulate && this.IsPlayReal)
			{
				this.ShowAccumulateGame(false);
			}
			this.NormalController.GetData();
			this.UpdateBalanceStartSpin();
			View.MenuView.SetBtnStopSpin(true, true);
			if (this.IsPlayReal)
			{
				View.MenuView.SetUISession(CowboyConst.Data + Model.GamePlayer.SpinData.SpinID);
			}
			else
			{
				// Trial spins have no server spin id, so the session label uses 9 characters of
				// the current tick count, starting at index 3.
				View.MenuView.SetUISession(CowboyConst.Data + DateTime.Now.Ticks.ToString().Substring(3, 9));
			}
			this.IsJackpot = Model.GamePlayer.SpinData.IsJackpot;
			// A jackpot ends auto spin at once, and the big and super win flags keep the false
			// values that StartSpin set.
			if (this.IsJackpot)
			{
				this.StopAutoSpin();
			}
			if (!this.IsJackpot)
			{
				// The thresholds are multiples of the bet. With BetValue 1000, a prize of 120000
				// sets IsBigwin but not IsSuperWin, which needs at least 150000.
				this.IsBigwin = (Model.GamePlayer.SpinData.PayLinePrizeValue >= 100L * Model.BetValue);
				this.IsSuperWin = (Model.GamePlayer.SpinData.PayLinePrizeValue >= 150L * Model.BetValue);
			}
		}

		private void HandleStopAutoServer()
		{
			this.StopAutoSpin();
		}

		private void UpdateJackpot(JackpotData jackpotData)
		{
			View.HeaderView.UpdateJackpot(jackpotData.Jackpot);
		}

		private void HandleResultX2()
		{
			this.X2Controller.ResultX2();
		}

		/// <summary>
		/// Runs when SpinView reports that the reels have stopped. The X2 button is left untouched
		/// during server auto spin. While free spinning, each spin's payline prize is added to
		/// TotalFreeSpinValue, which StopFreeSpin later reports.
		/// </summary>
		private void ResultSpin()
		{
			BSingleton<SoundManager>.Instance.StopSoundSpin();
			this.IsSpinDone = true;
			this.NormalController.SpinDone();
			if (!this.IsAutoServer)
			{
				View.MenuView.SetBtnX2(this.CanPlayX2);
			}
			if (this.CanPlayBonus || this.CanPlayFree || this.IsFreeSpining)
			{
				View.MenuView.SetButtonInBonusFree();
			}
			else if (!this.IsAutoSpin)
			{
				View.MenuView.SetButtonSpinDone();
			}
			if (this.IsFreeSpining)
			{
				this.TotalFreeSpinValue += this.gamePlayer.SpinData.PayLinePrizeValue;
			}
		}

		/// <summary>
		/// Resets the per-spin flags before requesting a result. In real play a free ticket is used
		/// only when tickets remain and no free spins are pending. The ticket count is decremented
		/// locally without waiting for the server.
		/// </summary>
		private void StartSpin()
		{
			this.IsSpinDone = false;
			this.IsJackpot = false;
			this.IsBigwin = false;
			this.IsSuperWin = false;
			Model.ResetSpinData();
			GameController.OnStartSpin();
			if (this.IsPlayReal)
			{
				if (Model.FreeTickets > 0 && Model.TotalFreeSpin == 0)
				{
					CowboyManager.Instance.Hub.SpinForTicket();
					Model.FreeTickets--;
					View.NormalView.ShowFreeTicket(Model.FreeTickets);
				}
				else
				{
					CowboyManager.Instance.Hub.Spin(Model.LineNumber, Model.RoomId);
				}
			}
			else
			{
				CowboyTrialManager.Instance.RandomResult();
			}
			View.MenuView.SetButtonSpinning();
			View.MenuView.SetUISession(CowboyConst.Data);
		}

		public void HandleShowMessage(string msg, int msgType, MessageInfo info)
		{
			// When info is present, it selects the MessageView overload that takes it.
			if (info != null)
			{
				View.MessageView.ShowMessage(msg, msgType, info, CowboyConst.Finish);
				return;
			}
			View.MessageView.ShowMessage(msg, msgType, CowboyConst.Finish);
		}

		public void StartNormal()
		{
			this.NormalController.Show();
		}

		/// <summary>
		/// TotalFreeSpinValue is reset here, so the reported total covers only this run. Clearing
		/// CanPlayFree keeps ShowEffectDone from starting the run a second time.
		/// </summary>
		public void StartFreeSpin()
		{
			this.FreeController.Show();
			this.TotalFreeSpinValue = 0L;
			this.CanPlayFree = false;
			View.MenuView.SetButtonInBonusFree();
		}

		/// <summary>
		/// Plays one free spin, or ends the run when none remain. Model.TotalFreeSpin is
		/// decremented after StartSpin, so StartSpin still sees a nonzero count and does not spend
		/// a free ticket. With 3 remaining, the spin starts, 2 are shown and CountFree rises by
		/// one.
		/// </summary>
		public void FreeSpinOne()
		{
			this.CanPlayFree = false;
			if (Model.TotalFreeSpin >= 1)
			{
				View.MenuView.SetButtonInBonusFree();
				this.StartSpin();
				Model.TotalFreeSpin--;
				this.CountFree++;
				View.FreeView.SetFreeRemain(Model.TotalFreeSpin);
			}
			else
			{
				this.StopFreeSpin();
			}
		}

		/// <summary>
		/// Reports CountFree and TotalFreeSpinValue, then zeroes CountFree. TotalFreeSpinValue is
		/// cleared only by the next StartFreeSpin.
		/// </summary>
		public void StopFreeSpin()
		{
			this.IsFreeSpining = false;
			View.FreeView.ShowResult(this.CountFree, this.TotalFreeSpinValue);
			View.MenuView.SetButtonSpinDone();
			this.CountFree = 0;
		}

		/// <summary>
		/// Local auto spin starts its first spin at once. In server auto spin the server drives the
		/// spins, so only the count and the buttons are set here.
		/// </summary>
		public void StartAutoSpin(int num)
		{
			this.IsAutoSpin = true;
			Model.TotalAutoSpin = num;
			if (!this.IsAutoServer)
			{
				this.AutoSpinOne();
			}
			View.MenuView.SetBtnChangeBet(false);
			View.MenuView.SetBtnSpin(true, false);
			View.MenuView.SetBtnStopAuto(true, true);
		}

		/// <summary>
		/// With server auto spin, nothing starts here while the count is positive. A count of 0
		/// ends auto spin in both modes.
		/// </summary>
		public void AutoSpinOne()
		{
			if (Model.TotalAutoSpin > 0)
			{
				if (!this.IsAutoServer)
				{
					this.StartSpin();
					Model.TotalAutoSpin--;
					View.MenuView.SetUIAutoNumber(Model.TotalAutoSpin);
				}
			}
			else
			{
				this.StopAutoSpin();
			}
		}

		/// <summary>
		/// Unregisters from the hub only when the server drove auto spin, which is why IsAutoServer
		/// is read before it is cleared. IsSpinDone decides whether the spin, X2 and change-bet
		/// buttons return now or stay disabled until the reels stop.
		/// </summary>
		public void StopAutoSpin()
		{
			if (this.IsAutoServer)
			{
				CowboyManager.Instance.Hub.UnregisterAuto();
			}
			this.IsAutoSpin = false;
			this.IsAutoServer = false;
			View.MenuView.SetBtnStopAuto(true, false);
			if (this.IsSpinDone)
			{
				View.MenuView.SetBtnSpin(true, true);
				View.MenuView.SetBtnX2(this.CanPlayX2);
				View.MenuView.SetBtnChangeBet(true);
			}
			else
			{
				View.MenuView.SetBtnSpin(false, true);
			}
			CowboyManager.Instance.ResumeLastGame(this.AutoController);
		}

		public void StartBonus()
		{
			this.BonusController.Show();
		}

		public void StartX2()
		{
			this.X2Controller.Show();
		}

		public void StopX2()
		{
			// Closes X2 for the current win; only real play tells the hub.
			this.CanPlayX2 = false;
			View.MenuView.SetBtnX2(this.CanPlayX2);
			if (this.IsPlayReal)
			{
				CowboyManager.Instance.Hub.StopX2Game();
			}
		}

		public void ShowAccumulateGame(bool IsFirst)
		{
			// Does nothing while CowboyManager reports minimized play or while no accumulate data
			// exists.
			if (!CowboyManager.Instance.IsPlayingMinimize && Model.AccumulateData != null)
			{
				View.AccumulateView.UpdateAccumulate(Model.AccumulateData, IsFirst);
			}
		}

		public void HideAccumulateGame()
		{
			base.StartCoroutine(View.AccumulateView.Hide());
		}

		/// <summary>
		/// A coroutine that must be run with StartCoroutine. The room id changes at once, but the
		/// hub is asked to play in that room only after a 2 second wait.
		/// </summary>
		public IEnumerator ChangeRoom(int id)
		{
			Model.RoomId = id;
			yield return new WaitForSeconds(2f);
			CowboyManager.Instance.Hub.PlayNow(Model.RoomId, Model.MoneyType);
		}

		public void ChangeBet(int value)
		{
			Model.RoomId = value;
			CowboyManager.Instance.Hub.PlayNow(Model.RoomId, Model.MoneyType);
		}

		public void ChangeLineData(int value)
		{
			Model.LineNumber = value;
		}

		public void PlayReal(bool isZon)
		{
			this.IsPlayReal = true;
			// isZon true maps to money type 1 and false to money type 0 in the PlayNow call.
			CowboyManager.Instance.Hub.PlayNow(Model.RoomId, (!isZon) ? 0 : 1);
			CowboyManager.Instance.Hub.ChangeMoney(isZon);
			View.NormalView.ShowTrialMode(false);
		}

		/// <summary>
		/// Trial mode uses a fixed local balance and total bet display, makes no hub call and shows
		/// zero free tickets.
		/// </summary>
		public void PlayTrial()
		{
			this.IsPlayReal = false;
			Model.TrialBalance = 50000000L;
			View.NormalView.ShowTrialMode(true);
			View.NormalView.ShowFreeTicket(0);
			View.NormalView.UpdateTrialBalance(50000000L);
			View.MenuView.SetUIIconMoney(1);
			View.MenuView.SetUIWinValue(0L);
			View.MenuView.SetUITotalBet(500000L);
			View.MenuView.SetUISession(CowboyConst.Data);
			View.MenuView.SetBtnX2(false);
		}

		/// <summary>
		/// Shows lines times bet value, widened to long before multiplying; 20 lines at 500 shows
		/// 10000. In trial mode nothing is shown here, because PlayTrial sets a fixed value.
		/// </summary>
		public void SetTotalBet()
		{
			if (this.IsPlayReal)
			{
				View.MenuView.SetUITotalBet((long)Model.LineNumber * Model.BetValue);
			}
		}

		public void ShowChangeBet()
		{
			View.ChangeBetView.Show();
			View.ChangeBetView.InitInfo(Model.LineNumber, Model.RoomId, Model.MoneyType);
		}

		public void GetJackpot(int moneyType, int roomId)
		{
			CowboyManager.Instance.Hub.GetJackpot(moneyType, roomId);
		}

		/// <summary>
		/// Free tickets are requested only for money type 0, and the answer arrives later in
		/// OnFreeTicket. Any other money type clears the count at once.
		/// </summary>
		public void GetFreeTicket()
		{
			if (Model.MoneyType == 0)
			{
				BDontDestroySingleton<GameManager>.Instance.Connector.GetFreeTicketCowboy(new Action<Tortanix.Scripts.Models.Games.Farm.FreeTicketModel>(this.OnFreeTicket));
			}
			else
			{
				Model.FreeTickets = 0;
				View.NormalView.ShowFreeTicket(0);
			}
		}

		/// <summary>
		/// Called after the win effects finish. Bonus takes priority over free spins; otherwise the
		/// current sub-game plays one more round.
		/// </summary>
		public void ShowEffectDone()
		{
			if (this.CanPlayBonus)
			{
				this.StartBonus();
			}
			else if (this.CanPlayFree)
			{
				this.StartFreeSpin();
			}
			else
			{
				CowboyManager.Instance.PlayCurGameOnce();
			}
		}

		/// <summary>
		/// Real play copies the Model balances into the account. Trial play adds the last spin's
		/// prize to the trial balance.
		/// </summary>
		public void UpdateBalance()
		{
			if (this.IsPlayReal)
			{
				BDontDestroySingleton<GameManager>.Instance.AccountInfo.ZonBalance = Model.ZonBalance;
				BDontDestroySingleton<GameManager>.Instance.AccountInfo.ZeniBalance = Model.ZeniBalance;
				BDontDestroySingleton<GameManager>.Instance.UpdateAccount();
			}
			else
			{
				this.UpdateBalance(Model.GamePlayer.SpinData.PayLinePrizeValue);
			}
		}

		/// <summary>
		/// Deducts the stake when the result arrives: from the Zeni balance for money type 0 and
		/// from the Zon balance otherwise. Trial play deducts only when no free spins are pending,
		/// so free spins cost nothing.
		/// </summary>
		public void UpdateBalanceStartSpin()
		{
			if (this.IsPlayReal)
			{
				if (Model.MoneyType == 0)
				{
					BDontDestroySingleton<GameManager>.Instance.AccountInfo.ZeniBalance -= Model.GamePlayer.SpinData.TotalBetValue;
					BDontDestroySingleton<GameManager>.Instance.UpdateAccount();
				}
				else
				{
					BDontDestroySingleton<GameManager>.Instance.AccountInfo.ZonBalance -= Model.GamePlayer.SpinData.TotalBetValue;
					BDontDestroySingleton<GameManager>.Instance.UpdateAccount();
				}
			}
			else if (Model.TotalFreeSpin == 0)
			{
				Model.TrialBalance -= Model.GamePlayer.SpinData.TotalBetValue;
				View.NormalView.UpdateTrialBalance(Model.TrialBalance);
			}
		}

		/// <summary>
		/// The new balance is the Model balance plus the prize. It is written to the account first
		/// and then copied back into Model so both agree; 9000 plus 1500 gives 10500 in both.
		/// </summary>
		public void UpdateBalance(long payLinePrizeValue)
		{
			if (this.IsPlayReal)
			{
				if (Model.MoneyType == 0)
				{
					BDontDestroySingleton<GameManager>.Instance.AccountInfo.ZeniBalance = Model.ZeniBalance + payLinePrizeValue;
					BDontDestroySingleton<GameManager>.Instance.UpdateAccount();
					Model.ZeniBalance = BDontDestroySingleton<GameManager>.Instance.AccountInfo.ZeniBalance;
				}
				else
				{
					BDontDestroySingleton<GameManager>.Instance.AccountInfo.ZonBalance = Model.ZonBalance + payLinePrizeValue;
					BDontDestroySingleton<GameManager>.Instance.UpdateAccount();
					Model.ZonBalance = BDontDestroySingleton<GameManager>.Instance.AccountInfo.ZonBalance;
				}
			}
			else
			{
				Model.TrialBalance += payLinePrizeValue;
				View.NormalView.UpdateTrialBalance(Model.TrialBalance);
			}
		}

		public void UpdateWinValue(long value)
		{
			View.MenuView.SetUIWinValue(value);
		}

		/// <summary>
		/// Only the first ticket entry counts, and only when it belongs to the current room. A null
		/// model, an empty list or a different room resets the tickets to 0.
		/// </summary>
		private void OnFreeTicket(Tortanix.Scripts.Models.Games.Farm.FreeTicketModel model)
		{
			if (model == null || model.Data.Count <= 0 || Model.RoomId != model.Data[0].RoomId)
			{
				Model.FreeTickets = 0;
				View.NormalView.ShowFreeTicket(0);
			}
			else
			{
				Model.FreeTickets = model.Data[0].Balance;
				View.NormalView.ShowFreeTicket(model.Data[0].Balance);
			}
		}

		public NormalController NormalController;

		public BonusController BonusController;

		public X2Controller X2Controller;

		public FreeSpinController FreeController;

		public AutoSpinController AutoController;

		/// <summary>
		/// The latest player snapshot, copied from Model on join and on each result; ResultSpin
		/// reads it for the prize.
		/// </summary>
		private GamePlayer gamePlayer;

		public bool CanPlayBonus;

		public bool CanPlayFree;

		public bool CanPlayX2;

		public bool IsAutoSpin;

		/// <summary>
		/// Defaults to true, but Awake overwrites it from the GameManager slot room.
		/// </summary>
		public bool IsPlayReal = true;

		public bool IsAutoServer;

		/// <summary>
		/// Free spins played in the current run. FreeSpinOne increments it and StopFreeSpin resets
		/// it; while nonzero it keeps X2 off.
		/// </summary>
		public int CountFree;

		public bool IsFreeSpining;

		public long TotalFreeSpinValue;

		/// <summary>
		/// False from StartSpin until SpinView reports that the reels have stopped; StopAutoSpin
		/// reads it to decide which buttons to restore.
		/// </summary>
		public bool IsSpinDone;

		public bool IsJackpot;

		public bool IsBigwin;

		public bool IsSuperWin;

		public delegate void EventStartSpin();
	}
}
