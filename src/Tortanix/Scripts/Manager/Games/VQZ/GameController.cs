/*
 * Coordinates one slot game session: it registers the sub-game controllers with VQZManager,
 * listens to server events from CoreData and spin-finished events from the views, and keeps the
 * flags that decide what happens after each spin. A spin starts in ClickSpin, which sends a
 * request to the hub or to the trial manager. The result returns through ServerStartSpin, which
 * sets the bonus, free, X2, jackpot and win-size flags and takes the bet off the balance. SpinDone
 * then updates the buttons and adds to the free-spin total. Free-spin and auto-spin loops call
 * ClickSpin once per round through FreeSpinOne and AutoSpinOne.
 */
using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;
using Tortanix.Scripts.Models.Games.VQZ;

namespace Tortanix.Scripts.Manager.Games.VQZ
{
    public class GameController : VQZBehaviour
    {
        public delegate void EventStartSpin();
        /// <summary>
        /// Static and raised from ClickSpin on every spin, so it has to have at least one
        /// subscriber when a spin starts.
        /// </summary>
        public static event EventStartSpin OnStartSpin;

        public NormalController NormalController;
        public BonusController BonusController;
        public X2Controller X2Controller;
        public FreeSpinController FreeController;
        public AutoSpinController AutoController;

        /// <summary>
        /// Player snapshot taken from the model on join and on every spin result; SpinDone reads
        /// its SpinData, so it has to be set by an earlier result.
        /// </summary>
        GamePlayer m_MyPlayer;

        /// <summary>
        /// Result flags read by SpinDone and ShowEffectDone to choose the next step after the reels
        /// stop.
        /// </summary>
        public bool CanPlayBonus;
        public bool CanPlayFree;
        public bool CanPlayX2;
        public bool IsAutoSpin;
        /// <summary>
        /// True when the server drives auto-spins; the client then sends no spin requests of its
        /// own and leaves the remaining count to the server.
        /// </summary>
        public bool IsAutoServer;
        /// <summary>
        /// Free spins played in the current round, shown in the result popup and reset by
        /// StopFreeSpin.
        /// </summary>
        public int CountFree;
        public bool IsFreeSpining;
        /// <summary>
        /// Winnings added up over the current free-spin round, reset by StartFreeSpin.
        /// </summary>
        public long TotalFreeSpinValue;
        public bool IsSpinDone;
        /// <summary>
        /// Room 0 in GameManager means trial play, so Awake sets this flag to false for it.
        /// </summary>
        public bool IsPlayReal = true;
        public bool IsJackpot;
        public bool IsBigwin;
        public bool IsSuperWin;
        public int JackpotCount;



        /// <summary>
        /// Registers the sub-controllers in Awake so VQZManager has them before OnEnable subscribes
        /// to server events that may use them.
        /// </summary>
        private void Awake()
        {
            InitController();
            IsPlayReal = !(BDontDestroySingleton<GameManager>.Instance.SlotRoom == 0);
        }

        /// <summary>
        /// Each subscription here is removed in OnDisable, so a disabled controller gets no server
        /// callbacks and is not held by the static events.
        /// </summary>
        private void OnEnable()
        {
            CoreData.OnJoinGame += ServerJoinGame;
            CoreData.OnResultSpin += ServerStartSpin;
            CoreData.OnStopAutoServer += StopAutoSpin;
            CoreData.OnResultX2 += ServerResultX2;
            CoreData.OnMessage += HandleShowMessage;

            SpinView.OnSpinDone += SpinDone;
            MenuView.OnStartSpin += ClickSpin;
        }

        private void OnDisable()
        {
            CoreData.OnJoinGame -= ServerJoinGame;
            CoreData.OnResultSpin -= ServerStartSpin;
            CoreData.OnStopAutoServer -= StopAutoSpin;
            CoreData.OnResultX2 -= ServerResultX2;
            CoreData.OnMessage -= HandleShowMessage;

            SpinView.OnSpinDone -= SpinDone;
            MenuView.OnStartSpin -= ClickSpin;
        }

        private void InitController()
        {
            BSingleton<VQZManager>.Instance.SetNormalSpinGame(NormalController);
            BSingleton<VQZManager>.Instance.SetBonusGame(BonusController);
            BSingleton<VQZManager>.Instance.SetAutoSpinGame(AutoController);
            BSingleton<VQZManager>.Instance.SetFreeSpinGame(FreeController);
            BSingleton<VQZManager>.Instance.SetX2Game(X2Controller);
            // The normal spin game is the starting sub-game; VQZManager switches to others through
            // PlayFreeSpin, PlayBonusGame and the other calls.
            BSingleton<VQZManager>.Instance.CurSubGame = NormalController;
        }

        /// <summary>
        /// In trial mode this returns at once and PlayTrial sets up the UI instead.
        /// </summary>
        private void ServerJoinGame()
        {
            if (!IsPlayReal)
            {
                return;
            }
            m_MyPlayer = Model.GamePlayer;

            View.MenuView.SetUISession("08235849-000");
            View.MenuView.SetUIIconMoney(m_MyPlayer.MoneyType);

            // A server-run auto session leaves X2 off and resumes counting from the server's
            // TotalAutoSpin; StartAutoSpin sends no spin here because IsAutoServer is already
            // true.
            if (m_MyPlayer.AutoSpin)
            {
                CanPlayX2 = false;
                IsAutoServer = true;
                BSingleton<VQZManager>.Instance.PlayAutoSpin();
                View.MenuView.SetUIIconAutoServer(true);
                StartAutoSpin(m_MyPlayer.TotalAutoSpin);
            }
            else
            {
                if (m_MyPlayer.SlotInfo.FreeSpins > 0)
                {
                    BSingleton<VQZManager>.Instance.PlayFreeSpin();
                }
                if (m_MyPlayer.SlotInfo.FreeSpins > 0)
                {
                    View.MenuView.SetButtonInBonusFree();
                    CanPlayFree = true;
                    IsFreeSpining = true;
                    Model.TotalFreeSpin = m_MyPlayer.SlotInfo.FreeSpins;
                    StartFreeSpin();
                }
                else
                {
                    StartNormal();
                }

                // X2 is offered only with money type other than 0, no pending free spins and a
                // positive start bet.
                if (m_MyPlayer.MoneyType == 0 || CanPlayFree)
                {
                    CanPlayX2 = false;
                }
                else
                {
                    CanPlayX2 = m_MyPlayer.SlotInfo.StartBetValue > 0;
                }
            }

            View.MenuView.SetBtnX2(CanPlayX2);
            UpdateWinValue(m_MyPlayer.SlotInfo.StartBetValue);

            // init detail room
            View.NormalView.ShowBgRoom(Model.RoomId);
            View.NormalView.SpinView.InitSlotItems(Model.RoomId);
            View.NormalView.StopShowLineWin();

            View.HeaderView.InitJoinGame(Model.RoomId);
            View.ChangeBetView.InitInfo(Model.LineNumber, Model.BetValue, Model.MoneyType, Model.LineData);
            SetTotalBet();

            GetFreeTicket();
            GetJackpot(Model.MoneyType, Model.RoomId);
        }

        /// <summary>
        /// The model already holds the new spin result when this runs; the method reads it to set
        /// the flags before the reels finish.
        /// </summary>
        private void ServerStartSpin()
        {
            m_MyPlayer = Model.GamePlayer;

            if (m_MyPlayer.AutoSpin)
            {
                IsAutoSpin = true;
                IsAutoServer = true;
                View.NormalView.SpinView.StartSpinAutoServer();
                View.MenuView.SetUIAutoNumber(Model.TotalAutoSpin);
                View.MenuView.SetBtnSpin(true, false);
                View.MenuView.SetBtnStopAuto(true, true);
                View.MenuView.SetBtnX2(false);

                IsSpinDone = false;
            }
            else
            {
                if (m_MyPlayer.SpinData.TotalFreeSpin >= 1)
                {
                    BSingleton<VQZManager>.Instance.PlayFreeSpin();
                    // New free spins are added to any that remain, so spins won during a free
                    // round make it longer.
                    Model.TotalFreeSpin += m_MyPlayer.SpinData.TotalFreeSpin;
                    CanPlayFree = true;
                    IsFreeSpining = true;
                }

                CanPlayBonus = !string.IsNullOrEmpty(m_MyPlayer.SpinData.BonusGameData);
                if (CanPlayBonus)
                {
                    BSingleton<VQZManager>.Instance.PlayBonusGame();
                }

                // X2 is blocked after a jackpot, while any free spin is pending or has been
                // counted in this round, and for money type 0.
                if (m_MyPlayer.SpinData.IsJackpot || Model.TotalFreeSpin > 0 || CountFree > 0 || m_MyPlayer.MoneyType == 0)
                {
                    CanPlayX2 = false;
                }
                else
                {
                    CanPlayX2 = m_MyPlayer.X2Game.StartBetValue > 0;
                }
            }

            NormalController.GetData();
            // Takes the spin's total bet off the cached account balance as soon as the result
            // arrives.
            UpdateBalanceStartSpin();

            View.MenuView.SetBtnStopSpin(true, true);
            if (IsPlayReal)
            {
                View.MenuView.SetUISession("08235849-000" + Model.GamePlayer.SpinData.SpinID);
            }
            else
            {
                // In trial play there is no server spin id, so nine digits starting at the fourth
                // character of the current tick count are used instead.
                View.MenuView.SetUISession("08235849-000" + DateTime.Now.Ticks.ToString().Substring(3, 9));
            }

            IsJackpot = Model.GamePlayer.SpinData.IsJackpot;
            if (IsJackpot)
            {
                JackpotCount = Model.GamePlayer.SpinData.JackpotNum;
                // A jackpot ends any auto-spin session so the player sees the win.
                StopAutoSpin();
            }

            if(!IsJackpot)
            {
                // With BetValue 1000, a prize of 80000 or more is a big win and 150000 or more is
                // also a super win; both flags can be true together. After a jackpot both keep the
                // false values set in ClickSpin.
                IsBigwin = Model.GamePlayer.SpinData.TotalPrizeValue >= 80 * Model.BetValue;
                IsSuperWin = Model.GamePlayer.SpinData.TotalPrizeValue >= 150 * Model.BetValue;
            }
        }

    	private void ServerResultX2()
    	{
            X2Controller.ResultX2();
        }

    	/// <summary>
    	/// Runs when the reel animation ends; ClickSpin cleared IsSpinDone and this sets it again,
    	/// which StopAutoSpin uses to choose which buttons to enable.
    	/// </summary>
    	private void SpinDone()
        {
            BSingleton<SoundManager>.Instance.StopSoundSpin();
            IsSpinDone = true;
            NormalController.SpinDone();

            if (!IsAutoServer)
            {
                View.MenuView.SetBtnX2(CanPlayX2);
            }

            // Bonus and free-spin play keep the restricted button set; the normal after-spin
            // buttons appear only when no auto-spin is running.
            if (CanPlayBonus || CanPlayFree || IsFreeSpining)
            {
                View.MenuView.SetButtonInBonusFree();
            }
            else if(!IsAutoSpin)
            {
                View.MenuView.SetButtonSpinDone();
            }

            if (IsFreeSpining)
            {
                // Adds this spin's prize to the free-spin total shown by StopFreeSpin.
                TotalFreeSpinValue += m_MyPlayer.SpinData.TotalPrizeValue;
            }
        }

        /// <summary>
        /// Clears the previous spin's flags and model data before sending the request, so late
        /// reads do not pick up stale results.
        /// </summary>
        private void ClickSpin()
        {
            IsSpinDone = false;
            IsJackpot = false;
            IsBigwin = false;
            IsSuperWin = false;

            Model.ResetSpinData();
            OnStartSpin();

            if (IsPlayReal)
            {
                // A free ticket is used only when the player has one and no free spins are
                // pending; the local count is decremented at once rather than waiting for the
                // server.
                if (Model.FreeTickets > 0 && Model.TotalFreeSpin == 0)
                {
                    BSingleton<VQZManager>.Instance.Hub.SpinTicket();
                    Model.FreeTickets -= 1;
                    View.NormalView.ShowFreeTicket(Model.FreeTickets);
                }
                else
                {
                    BSingleton<VQZManager>.Instance.Hub.Spin(Model.LineData);
                }
            }
            else
            {
                BSingleton<VQZTrialManager>.Instance.RandomResult();
            }
            View.MenuView.SetButtonSpinning();
            View.MenuView.SetUISession("08235849-000");
        }

        public void HandleShowMessage(string message, int level, MessageInfo moreInfo)
        {
            // The message view has two overloads; the extra info goes through only when the caller
            // supplies it.
            if (moreInfo != null)
            {
                View.MessageView.ShowMessage(message, level, moreInfo, GameName.VQZ);
            }
            else
            {
                View.MessageView.ShowMessage(message, level, GameName.VQZ);
            }
        }

        public void StartNormal()
        {
            NormalController.Show();
        }

        /// <summary>
        /// CanPlayFree is cleared here so ShowEffectDone does not open free-spin mode again while
        /// it is already running.
        /// </summary>
        public void StartFreeSpin()
        {
            FreeController.Show();
            TotalFreeSpinValue = 0;
            CanPlayFree = false;
            View.MenuView.SetButtonInBonusFree();
        }

        /// <summary>
        /// Called once per free spin, first from the popup's confirm and then on each later round.
        /// ClickSpin runs before the decrement, so ClickSpin still sees the pre-spin count and does
        /// not use a free ticket. With 3 left, three calls spin and bring the count to 0, and the
        /// fourth call ends the round.
        /// </summary>
        public void FreeSpinOne()
        {
            CanPlayFree = false;
            if (Model.TotalFreeSpin >= 1)
            {
                View.MenuView.SetButtonInBonusFree();
                ClickSpin();
                Model.TotalFreeSpin -= 1;
                CountFree++;
                View.FreeView.SetFreeRemain(Model.TotalFreeSpin);
            }
            else
            {
                StopFreeSpin();
            }
        }

        /// <summary>
        /// Shows the result using the count and total before they are reset; IsFreeSpining is
        /// cleared so later SpinDone calls stop adding to the total.
        /// </summary>
        public void StopFreeSpin()
        {
            View.FreeView.ShowResult(CountFree, TotalFreeSpinValue);
            View.MenuView.SetButtonSpinDone();
            IsFreeSpining = false;
            CountFree = 0;
        }

        /// <summary>
        /// Client-driven auto-spin makes its first spin here at once; server-driven auto only
        /// records the count and sets up the buttons.
        /// </summary>
        public void StartAutoSpin(int totalAutoSpin)
        {
            IsAutoSpin = true;
            Model.TotalAutoSpin = totalAutoSpin;
            if (!IsAutoServer)
            {
                AutoSpinOne();
            }
            View.MenuView.SetBtnChangeBet(false);
            View.MenuView.SetBtnSpin(true, false);
            View.MenuView.SetBtnStopAuto(true, true);
        }

        /// <summary>
        /// Called once per auto round; with 0 left it ends auto mode. Server-driven sessions only
        /// check the count here, because the server sends the spins.
        /// </summary>
        public void AutoSpinOne()
        {
            if (Model.TotalAutoSpin > 0)
            {
                if (!IsAutoServer)
                {
                    ClickSpin();
                    Model.TotalAutoSpin -= 1;
                    View.MenuView.SetUIAutoNumber(Model.TotalAutoSpin);
                }
            }
            else
            {
                StopAutoSpin();
            }
        }

        /// <summary>
        /// The hub is told to stop only for server-driven auto; both flags are cleared either way.
        /// </summary>
        public void StopAutoSpin()
        {
            if (IsAutoServer)
            {
                BSingleton<VQZManager>.Instance.Hub.UnregisterAuto();
            }

            IsAutoSpin = false;
            IsAutoServer = false;
            View.MenuView.SetUIIconAutoServer(false);
            View.MenuView.SetBtnStopAuto(true, false);
            // If a spin is still in the air, the spin button stays off and X2 and bet change stay
            // as they are until SpinDone.
            if (IsSpinDone)
            {
                View.MenuView.SetBtnSpin(true, true);
                View.MenuView.SetBtnX2(CanPlayX2);
                View.MenuView.SetBtnChangeBet(true);
            }
            else
            {
                View.MenuView.SetBtnSpin(false, true);
            }

            // Hands control back to whichever sub-game ran before auto-spin.
            BSingleton<VQZManager>.Instance.ResumeLastGame(AutoController);
        }

        public void StartBonus()
        {
            BonusController.Show();
        }

    	public void StartX2()
    	{
            X2Controller.Show();
        }

        /// <summary>
        /// The hub is told only in real play, because trial X2 has no server session.
        /// </summary>
        public void StopX2()
        {
            CanPlayX2 = false;
            View.MenuView.SetBtnX2(CanPlayX2);
            if (IsPlayReal)
            {
                BSingleton<VQZManager>.Instance.Hub.StopX2Game();
            }
        }

        /// <summary>
        /// Free tickets exist only for money type 0; other money types show zero without asking the
        /// server.
        /// </summary>
        public void GetFreeTicket()
        {
            if (Model.MoneyType == 0)
            {
                BDontDestroySingleton<GameManager>.Instance.Connector.GetFreeTicketVQZ(GetFreeTicketOfModel);
            }
            else
            {
                Model.FreeTickets = 0;
                View.NormalView.ShowFreeTicket(0);
            }
        }

        /// <summary>
        /// Coroutine: the room id changes at once, but the join request is sent two seconds later.
        /// </summary>
        public IEnumerator ChangeRoom(int roomId)
        {
            Model.RoomId = roomId;
            yield return new WaitForSeconds(2);
            BSingleton<VQZManager>.Instance.Hub.PlayNow(Model.RoomId, Model.MoneyType);
        }

        /// <summary>
        /// Bet 100 maps to room 1, 1000 to room 2 and 10000 to room 3; any other bet keeps the
        /// current room and still sends a join request.
        /// </summary>
        public void ChangeBet(long betValue, int lineNumber)
        {
            Model.BetValue = betValue;
            if (betValue == 100)
            {
                Model.RoomId = 1;
            }
            else if (betValue == 1000)
            {
                Model.RoomId = 2;
            }
            else if (betValue == 10000)
            {
                Model.RoomId = 3;
            }
            BSingleton<VQZManager>.Instance.Hub.PlayNow(Model.RoomId, Model.MoneyType);
        }

        /// <summary>
        /// Stores the line selection only; the total bet display changes when SetTotalBet runs.
        /// </summary>
        public void ChangeLineData(string lineData, int lineNumber)
        {
            Model.LineNumber = lineNumber;
            Model.LineData = lineData;
        }

        public void PlayReal(int moneyType)
        {
            IsPlayReal = true;
            BSingleton<VQZManager>.Instance.Hub.ChangeMoney(moneyType);
            BSingleton<VQZManager>.Instance.Hub.PlayNow(Model.RoomId, moneyType);
            View.NormalView.ShowTrialMode(false);
        }

        /// <summary>
        /// Trial play uses fixed values for room 3: a balance of 50000000 and a total bet shown as
        /// 200000, set directly on the views.
        /// </summary>
        public void PlayTrial()
        {
            IsPlayReal = false;
            Model.TrialBalance = 50000000;

            View.NormalView.ShowTrialMode(true);
            View.NormalView.ShowBgRoom(3);
            View.NormalView.SpinView.InitSlotItems(3);
            View.NormalView.ShowFreeTicket(0);
            View.NormalView.UpdateTrialBalance(50000000);

            View.MenuView.SetUIIconMoney(1);
            View.MenuView.SetUIWinValue(0);
            View.MenuView.SetUITotalBet(200000);
            View.MenuView.SetUISession("08235849-000");
            View.MenuView.SetBtnX2(false);
        }

        /// <summary>
        /// Shows lines times bet, for example 20 lines at 1000 shows 20000; in trial play the fixed
        /// value from PlayTrial stays.
        /// </summary>
        public void SetTotalBet()
        {
            if (Controller.IsPlayReal)
            {
                View.MenuView.SetUITotalBet(Model.LineNumber * Model.BetValue);
            }
        }

        public void ShowChangeBet()
        {
            View.ChangeBetView.Show();
            View.ChangeBetView.InitInfo(Model.LineNumber, Model.BetValue, Model.MoneyType, Model.LineData);
        }

        public void GetJackpot(int moneyType, int roomId)
        {
            BSingleton<VQZManager>.Instance.Hub.GetJackpot(moneyType, roomId);
        }

        /// <summary>
        /// After the win effects, a bonus game takes priority over free spins; otherwise the
        /// current sub-game continues with one more round.
        /// </summary>
        public void ShowEffectDone()
        {
            if (CanPlayBonus)
            {
                StartBonus();
            }
            else if (CanPlayFree)
            {
                StartFreeSpin();
            }
            else
            {
                BSingleton<VQZManager>.Instance.PlayCurGameOnce();
            }
        }

        /// <summary>
        /// In real play this pushes the model's balances to the account; in trial play it adds the
        /// last spin's prize to the trial balance.
        /// </summary>
        public void UpdateBalance()
        {
            if (IsPlayReal)
            {
                BDontDestroySingleton<GameManager>.Instance.AccountInfo.ZonBalance = Model.ZonBalance;
                BDontDestroySingleton<GameManager>.Instance.AccountInfo.ZeniBalance = Model.ZeniBalance;
                BDontDestroySingleton<GameManager>.Instance.UpdateAccount();
            }
            else
            {
                UpdateBalance(Model.GamePlayer.SpinData.TotalPrizeValue);
            }
        }

        public void UpdateBalanceStartSpin()
        {
            if (IsPlayReal)
            {
                if(Model.MoneyType == 0)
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
            else
            {
                // Trial play charges nothing while free spins are pending.
                if(Model.TotalFreeSpin == 0)
                {
                    Model.TrialBalance -= Model.GamePlayer.SpinData.TotalBetValue;
                    View.NormalView.UpdateTrialBalance(Model.TrialBalance);
                }
            }
        }

        /// <summary>
        /// The new account balance is the model balance plus the win, and the model copies it back,
        /// so both hold the same value afterwards. For money type 0 with Zeni 5000 and a win of
        /// 300, both end at 5300.
        /// </summary>
        public void UpdateBalance(long winValue)
        {
            if (IsPlayReal)
            {
                if (Model.MoneyType == 0)
                {
                    BDontDestroySingleton<GameManager>.Instance.AccountInfo.ZeniBalance = Model.ZeniBalance + winValue;
                    BDontDestroySingleton<GameManager>.Instance.UpdateAccount();
                    Model.ZeniBalance = BDontDestroySingleton<GameManager>.Instance.AccountInfo.ZeniBalance;
                }
                else
                {
                    BDontDestroySingleton<GameManager>.Instance.AccountInfo.ZonBalance = Model.ZonBalance + winValue;
                    BDontDestroySingleton<GameManager>.Instance.UpdateAccount();
                    Model.ZonBalance = BDontDestroySingleton<GameManager>.Instance.AccountInfo.ZonBalance;
                }
            }
            else
            {
                Model.TrialBalance += winValue;
                View.NormalView.UpdateTrialBalance(Model.TrialBalance);
            }
        }

        public void UpdateWinValue(long winValue)
        {
            View.MenuView.SetUIWinValue(winValue);
        }

        /// <summary>
        /// Only the first ticket entry is checked, and its balance counts only if it is for the
        /// current room; anything else sets the count to zero.
        /// </summary>
        void GetFreeTicketOfModel(FreeTicketModel response)
        {
            if (response != null && response.Data.Count > 0)
            {
                if (Model.RoomId == response.Data[0].RoomId)
                {
                    Model.FreeTickets = response.Data[0].Balance;
                    View.NormalView.ShowFreeTicket(response.Data[0].Balance);
                }
                else
                {
                    Model.FreeTickets = 0;
                    View.NormalView.ShowFreeTicket(0);
                }
            }
            else
            {
                Model.FreeTickets = 0;
                View.NormalView.ShowFreeTicket(0);
            }
        }
    }
}
