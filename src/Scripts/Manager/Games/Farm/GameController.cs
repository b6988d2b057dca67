/*
 * Coordinates one Farm slot session. Awake registers the sub-game controllers with FarmManager and
 * sets trial or real mode, and OnEnable subscribes to server and view events. Join, spin-result,
 * X2 and spin-done events become flag changes and menu button states. Flags such as CanPlayBonus,
 * CanPlayFree, CanPlayX2, IsAutoSpin, IsAutoServer and IsFreeSpining are set when a result
 * arrives. They are read when the reels stop and in ShowEffectDone, which picks whether bonus,
 * free spins or the current game runs next. OnSpin is the one place a spin is sent, by ticket, hub
 * or trial random result; free spins and local auto spins both go through it while counting down
 * Model.TotalFreeSpin or Model.TotalAutoSpin. The bet is debited when the result arrives, and
 * winnings are credited through UpdateBalance, to GameManager's account in real play or to
 * Model.TrialBalance in trial play.
 */
using System.Collections;
using UnityEngine;
using Tortanix.Scripts.Models.Games.Farm;
using Tortanix.Scripts.Models.Games.VQZ;
using GamePlayer = Tortanix.Scripts.Models.Games.Farm.GamePlayer;
using MessageInfo = Tortanix.Scripts.Models.Games.Farm.MessageInfo;
using FreeTicketModel = Tortanix.Scripts.Models.Games.Farm.FreeTicketModel;

namespace Tortanix.Scripts.Manager.Games.Farm
{
    public class GameController : FarmBehaviour
    {
        // ### VARIABLES ### //
        public NormalController NormalController;
        public BonusController BonusController;
        public X2Controller X2Controller;
        public FreeSpinController FreeController;
        public AutoSpinController AutoController;
        /// <summary>
        /// A cached copy of Model.GamePlayer, refreshed on join and on each spin result.
        /// HandleSpinDone reads its prize to add up free-spin winnings.
        /// </summary>
        private GamePlayer _model;
        /// <summary>
        /// Defaults to true, but Awake overwrites it from SlotRoom. False means trial play with
        /// locally generated results.
        /// </summary>
        public bool IsPlayReal = true;
        public bool CanPlayBonus;
        public bool CanPlayFree;
        public bool CanPlayX2;
        public bool IsAutoSpin;
        public bool IsAutoServer;
        /// <summary>
        /// The number of free spins played in the current run. A nonzero value blocks X2 and stops
        /// StartFreeSpin from clearing TotalFreeSpinValue on a retrigger.
        /// </summary>
        public int CountFree;
        public bool IsFreeSpining;
        /// <summary>
        /// The sum of PayLinePrizeValue over spins finished while IsFreeSpining. ShowResult
        /// receives and credits it when free spins end.
        /// </summary>
        public long TotalFreeSpinValue;
        public bool IsSpinDone;
        public bool IsJackpot;
        public bool IsBigwin;
        public bool IsSuperWin;
        public int JackpotCount;
        public delegate void EventStartSpin();

        /// <summary>
        /// Raised at the start of every OnSpin, so subscribers hear about free and auto spins as
        /// well as manual ones.
        /// </summary>
        public static event EventStartSpin OnStartSpin;

        // ### METHODS ###
        private void Awake()
        {
            UpdateController();
            // A SlotRoom of 0 selects trial play.
            IsPlayReal = GameManager.Instance.SlotRoom != 0;
        }

        private void OnEnable()
        {
            // Each subscription here has a matching removal in OnDisable, so a disabled controller
            // gets no server events.
            CoreData.OnJoinGame += HandleJoinGame;
            CoreData.OnResultSpin += HandleResultSpin;
            CoreData.OnStopAutoServer += HandleAutoServerStop;
            CoreData.OnResultX2 += HandleResultX2;
            CoreData.OnMessage += HandleShowMessage;
            SpinView.OnSpinDone += HandleSpinDone;
            MenuView.OnStartSpin += OnSpin;
        }

        private void OnDisable()
        {
            CoreData.OnJoinGame -= HandleJoinGame;
            CoreData.OnResultSpin -= HandleResultSpin;
            CoreData.OnStopAutoServer -= HandleAutoServerStop;
            CoreData.OnResultX2 -= HandleResultX2;
            CoreData.OnMessage -= HandleShowMessage;
            SpinView.OnSpinDone -= HandleSpinDone;
            MenuView.OnStartSpin -= OnSpin;
            // This cancels any pending delayed call scheduled under the AutoSpinOne key, so auto
            // spins stop once the controller is disabled.
            CancelInvoke(FarmKeyword.Function.AutoSpinOne);
        }

        #region FUNCTION

        private void UpdateController()
        {
            FarmManager.Instance.SetNormalSpinGame(NormalController);
            FarmManager.Instance.SetBonusGame(BonusController);
            FarmManager.Instance.SetAutoSpinGame(AutoController);
            FarmManager.Instance.SetFreeSpinGame(FreeController);
            FarmManager.Instance.SetX2Game(X2Controller);
            // The normal spin game is the current sub-game until another is started.
            FarmManager.Instance.CurSubGame = NormalController;
        }

        #endregion

        #region LISTENER

        private void HandleJoinGame()
        {
            // In trial mode the join data is ignored, because PlayTrial has already set up the UI.
            if (!IsPlayReal)
            {
                return;
            }

            _model = Model.GamePlayer;

            View.MenuView.SetUISession(FarmKeyword.UISessionId);
            View.MenuView.SetUIIconMoney(_model.MoneyType);
            // Server-driven auto spin is restored here. IsAutoServer is set before StartAutoSpin
            // so that no local spin is fired; the server sends the results.
            if (_model.AutoSpin)
            {
                CanPlayX2 = false;
                IsAutoServer = true;
                FarmManager.Instance.PlayAutoSpin();
                StartAutoSpin(_model.TotalAutoSpin);
            }
            else
            {
                if (_model.SlotInfo.FreeSpins > 0)
                {
                    FarmManager.Instance.PlayFreeSpin();
                }

                // Pending free spins are restored by copying the server's count into
                // Model.TotalFreeSpin and opening the free-spin popup instead of the normal view.
                if (_model.SlotInfo.FreeSpins > 0)
                {
                    View.MenuView.SetButtonInBonusFree();
                    CanPlayFree = true;
                    IsFreeSpining = true;
                    Model.TotalFreeSpin = _model.SlotInfo.FreeSpins;
                    StartFreeSpin();
                }
                else
                {
                    StartNormal();
                }

                // X2 is never offered for money type 0 or with free spins pending. Otherwise it is
                // offered only when there is a start bet value to double.
                if (_model.MoneyType == 0 || CanPlayFree)
                {
                    CanPlayX2 = false;
                }
                else
                {
                    CanPlayX2 = _model.SlotInfo.StartBetValue > 0;
                }
            }

            View.MenuView.SetBtnX2(CanPlayX2);

            UpdateWinValue(_model.SlotInfo.StartBetValue);
            View.NormalView.StopShowLineWin();
            View.HeaderView.InitJoinGame(Model.RoomId);
            View.ChangeBetView.InitInfo(Model.LineNumber, Model.RoomId, Model.MoneyType);
            SetTotalBet();
            GetFreeTicket();
            GetJackpot(Model.MoneyType, Model.RoomId);
        }

        private void HandleResultSpin()
        {
            // In the server auto branch only the UI is updated; the free, bonus and X2 flags keep
            // their previous values.
            _model = Model.GamePlayer;
            if (_model.AutoSpin)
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
                if (_model.SpinData.FreeSpins >= 1)
                {
                    FarmManager.Instance.PlayFreeSpin();
                    // A retrigger adds to the remaining count rather than replacing it; for
                    // example, 3 left plus 5 won gives 8.
                    Model.TotalFreeSpin += _model.SpinData.FreeSpins;
                    CanPlayFree = true;
                    IsFreeSpining = true;
                }

                if (Model.BonusData != null)
                {
                    // A bonus is playable only when the bonus data actually has items.
                    CanPlayBonus = Model.BonusData.BonusItemsData != null;
                    if (CanPlayBonus)
                    {
                        FarmManager.Instance.PlayBonusGame();
                    }
                }
                else
                {
                    CanPlayBonus = false;
                }

                // X2 is blocked after a jackpot, while any free spins are left or being counted,
                // and for money type 0.
                if (_model.SpinData.IsJackpot || Model.TotalFreeSpin > 0 || CountFree > 0 ||
                    _model.MoneyType == 0)
                {
                    CanPlayX2 = false;
                }
                else
                {
                    CanPlayX2 = _model.X2Game.StartBetValue > 0;
                }
            }

            NormalController.GetData();
            // The bet is debited here, when the result arrives, not when the spin is sent.
            UpdateBalanceStartSpin();

            View.MenuView.SetBtnStopSpin(true, true);

            if (IsPlayReal)
            {
                View.MenuView.SetUISession(FarmKeyword.UISessionId + Model.GamePlayer.SpinData.SpinID);
            }
            else
            {
                // Trial spins have no server id, so the session label uses nine digits taken from
                // the clock tick count, starting at the fourth character.
                View.MenuView.SetUISession(FarmKeyword.UISessionId +
                                           System.DateTime.Now.Ticks.ToString().Substring(3, 9));
            }

            IsJackpot = Model.GamePlayer.SpinData.IsJackpot;
            if (IsJackpot)
            {
                JackpotCount = Model.GamePlayer.SpinData.JackpotCount;
                // A jackpot ends auto spin, whether local or server-driven.
                StopAutoSpin();
            }

            if (!IsJackpot)
            {
                // For example, with BetValue 1000 a prize of 80000 counts as a big win and 150000
                // as a super win, and then both flags are true. After a jackpot both stay at the
                // false value OnSpin set.
                IsBigwin = Model.GamePlayer.SpinData.PayLinePrizeValue >= 80 * Model.BetValue;
                IsSuperWin = Model.GamePlayer.SpinData.PayLinePrizeValue >= 150 * Model.BetValue;
            }
        }

        private void HandleAutoServerStop()
        {
            StopAutoSpin();
        }

        private void HandleResultX2()
        {
            X2Controller.ResultX2();
        }

        private void HandleSpinDone()
        {
            IsSpinDone = true;
            NormalController.SpinDone();

            // During server auto spin the X2 button keeps the disabled state set in
            // HandleResultSpin.
            if (!IsAutoServer)
            {
                View.MenuView.SetBtnX2(CanPlayX2);
            }

            // While a bonus or free spins are pending, the menu stays in bonus/free mode, and the
            // normal spin-done buttons are shown only when not auto spinning.
            if (CanPlayBonus || CanPlayFree || IsFreeSpining)
            {
                View.MenuView.SetButtonInBonusFree();
            }
            else if (!IsAutoSpin)
            {
                View.MenuView.SetButtonSpinDone();
            }

            // Each free spin's prize is added once its reels stop.
            if (IsFreeSpining)
            {
                TotalFreeSpinValue += _model.SpinData.PayLinePrizeValue;
            }
        }

        private void OnSpin()
        {
            // Per-spin flags are cleared before the request so that stale jackpot or win flags
            // from the last result are not read.
            IsSpinDone = false;
            IsJackpot = false;
            IsBigwin = false;
            IsSuperWin = false;
            Model.ResetSpinData();
            OnStartSpin();

            if (IsPlayReal)
            {
                // A free ticket is used only when tickets remain and no free spins are pending.
                // The local count is lowered at once, without waiting for the server.
                if (Model.FreeTickets > 0 && Model.TotalFreeSpin == 0)
                {
                    FarmManager.Instance.Hub.SpinTicket();
                    Model.FreeTickets -= 1;
                    View.NormalView.ShowFreeTicket(Model.FreeTickets);
                }
                else
                {
                    FarmManager.Instance.Hub.Spin(Model.LineNumber, Model.RoomId);
                }
            }
            else
            {
                // Trial mode produces the result locally instead of calling the hub.
                FarmTrialManager.Instance.RandomResult();
            }

            View.MenuView.SetButtonSpinning();
            // The session label goes back to its base while spinning; HandleResultSpin adds the
            // spin id again.
            View.MenuView.SetUISession(FarmKeyword.UISessionId);
        }

        #endregion

        #region PUBLIC METHOD

        public void HandleShowMessage(string tittle, int type, MessageInfo messagInfo)
        {
            // The overload is chosen by whether extra message info came with the message.
            if (messagInfo != null)
            {
                View.MessageView.ShowMessage(tittle, type, messagInfo, FarmKeyword.SoundKey.PopupMessage);
            }
            else
            {
                View.MessageView.ShowMessage(tittle, type, FarmKeyword.SoundKey.PopupMessage);
            }
        }

        public void StartNormal()
        {
            NormalController.Show();
        }

        public void StartFreeSpin()
        {
            FreeController.Show();
            // CountFree of 0 means a fresh run, so the winnings sum restarts. A retrigger during a
            // run keeps adding to it.
            if (CountFree == 0)
            {
                TotalFreeSpinValue = 0;
            }
            // CanPlayFree is cleared so that ShowEffectDone does not reopen the free-spin popup
            // for the same award.
            CanPlayFree = false;
            View.MenuView.SetButtonInBonusFree();
        }

        public void FreeSpinOne()
        {
            CanPlayFree = false;
            // Trace: with 3 left it spins, leaves 2, sets CountFree to 1, and the popup shows 2;
            // with 0 left it ends the run instead. The count is lowered after OnSpin because
            // OnSpin uses a free ticket only when TotalFreeSpin is 0, so the last free spin still
            // goes through Hub.Spin.
            if (Model.TotalFreeSpin >= 1)
            {
                View.MenuView.SetButtonInBonusFree();

                OnSpin();

                Model.TotalFreeSpin -= 1;
                CountFree++;
                View.FreeView.SetFreeRemain(Model.TotalFreeSpin);
            }
            else
            {
                StopFreeSpin();
            }
        }

        public void StopFreeSpin()
        {
            // CountFree and the winnings sum are passed to the popup before CountFree is reset, so
            // the next run starts from zero.
            View.FreeView.ShowResult(CountFree, TotalFreeSpinValue);
            View.MenuView.SetButtonSpinDone();
            IsFreeSpining = false;
            CountFree = 0;
        }

        public void StartAutoSpin(int totalSpin)
        {
            IsAutoSpin = true;
            Model.TotalAutoSpin = totalSpin;

            // Local auto spin fires its first spin right away. Server auto waits for results
            // pushed by the server.
            if (!IsAutoServer)
            {
                AutoSpinOne();
            }

            View.MenuView.SetBtnChangeBet(false);
            View.MenuView.SetBtnSpin(true, false);
            View.MenuView.SetBtnStopAuto(true, true);
        }

        public void AutoSpinOne()
        {
            if (Model.TotalAutoSpin > 0)
            {
                // In server auto mode a positive count does nothing here, because spins come from
                // the server.
                if (!IsAutoServer)
                {
                    OnSpin();
                    Model.TotalAutoSpin -= 1;
                    View.MenuView.SetUIAutoNumber(Model.TotalAutoSpin);
                }
            }
            else
            {
                StopAutoSpin();
            }
        }

        public void StopAutoSpin()
        {
            // The server is told to stop only when it was running the auto spins.
            if (IsAutoServer)
            {
                FarmManager.Instance.Hub.UnregisterAuto();
            }

            IsAutoSpin = false;
            IsAutoServer = false;
            View.MenuView.SetBtnStopAuto(true, false);
            // If the reels have stopped, spin, X2 and bet changes are enabled again. Otherwise the
            // spin button waits for the current spin to finish.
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

            // Control goes back to whichever game ran before auto spin.
            FarmManager.Instance.ResumeLastGame(AutoController);
        }

        public void StartBonus()
        {
            BonusController.Show();
        }

        public void StartX2()
        {
            X2Controller.Show();
        }

        public void StopX2()
        {
            CanPlayX2 = false;
            View.MenuView.SetBtnX2(CanPlayX2);

            // In trial play X2 is only closed locally, with no hub call.
            if (IsPlayReal)
            {
                FarmManager.Instance.Hub.StopX2Game();
            }
        }

        public void GetFreeTicket()
        {
            // Free tickets exist only for money type 0; any other money type shows zero.
            if (Model.MoneyType == 0)
            {
                GameManager.Instance.Connector.GetFreeTicketFarm(HandleGetFreeTicket);
            }
            else
            {
                Model.FreeTickets = 0;
                View.NormalView.ShowFreeTicket(0);
            }
        }

        private void HandleGetFreeTicket(FreeTicketModel freeTicket)
        {
            // A ticket balance applies only when the first entry belongs to the current room. A
            // null response or an empty list counts as no tickets.
            if (freeTicket != null && freeTicket.Data.Count > 0 && Model.RoomId == freeTicket.Data[0].RoomId)
            {
                Model.FreeTickets = freeTicket.Data[0].Balance;
                View.NormalView.ShowFreeTicket(freeTicket.Data[0].Balance);
            }
            else
            {
                Model.FreeTickets = 0;
                View.NormalView.ShowFreeTicket(0);
            }
        }

        /// <summary>
        /// Must be run with StartCoroutine. The room is stored at once, but the hub request is sent
        /// two seconds later.
        /// </summary>
        public IEnumerator ChangeRoom(int value)
        {
            Model.RoomId = value;
            yield return new WaitForSeconds(2f);
            FarmManager.Instance.Hub.PlayNow(Model.RoomId, Model.MoneyType);
        }

        /// <summary>
        /// Đổi cược
        /// </summary>
        /// <param name="index">ID phòng</param>
        public void ChangeBet(int index)
        {
            Model.RoomId = index;
            FarmManager.Instance.Hub.PlayNow(Model.RoomId, Model.MoneyType);
        }

        /// <summary>
        /// Thay đổi số dòng
        /// </summary>
        /// <param name="value">Số dòng</param>
        public void ChangeLineData(int value)
        {
            // Only the line count is stored here; the total-bet label changes when SetTotalBet
            // runs.
            Model.LineNumber = value;
        }

        public void PlayReal(bool isZon)
        {
            IsPlayReal = true;
            FarmManager.Instance.Hub.ChangeMoney(isZon);
            // Money type is 0 when isZon is false and 1 when it is true.
            FarmManager.Instance.Hub.PlayNow(Model.RoomId, !isZon ? 0 : 1);
            View.NormalView.ShowTrialMode(false);
        }

        public void PlayTrial()
        {
            IsPlayReal = false;
            // Trial play starts with a fixed balance of 50,000,000 and shows a fixed total bet of
            // 200000.
            Model.TrialBalance = 50000000;
            View.NormalView.ShowTrialMode(true);
            View.NormalView.ShowFreeTicket(0);
            View.NormalView.UpdateTrialBalance(50000000);
            View.MenuView.SetUIIconMoney(1);
            View.MenuView.SetUIWinValue(0);
            View.MenuView.SetUITotalBet(200000);
            View.MenuView.SetUISession(FarmKeyword.UISessionId);
            View.MenuView.SetBtnX2(false);
        }

        public void SetTotalBet()
        {
            // For example, 20 lines at a BetValue of 1000 show 20000. In trial play the label
            // keeps the value PlayTrial set.
            if (Controller.IsPlayReal)
            {
                View.MenuView.SetUITotalBet(Model.LineNumber * Model.BetValue);
            }
        }

        public void ShowChangeBet()
        {
            View.ChangeBetView.Show();
            View.ChangeBetView.InitInfo(Model.LineNumber, Model.RoomId, Model.MoneyType);
        }

        public void GetJackpot(int moneyType, int roomId)
        {
            FarmManager.Instance.Hub.GetJackpot(moneyType, roomId);
        }

        public void ShowEffectDone()
        {
            // Priority order: a pending bonus runs first, then free spins, and otherwise the
            // current game continues.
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
                FarmManager.Instance.PlayCurGameOnce();
            }
        }

        public void UpdateBalance()
        {
            if (IsPlayReal)
            {
                // Real play copies both model balances into the account. Trial play instead
                // credits the last spin's prize.
                GameManager.Instance.AccountInfo.ZonBalance = Model.ZonBalance;
                GameManager.Instance.AccountInfo.ZeniBalance = Model.ZeniBalance;
                GameManager.Instance.UpdateAccount();
            }
            else
            {
                UpdateBalance(Model.GamePlayer.SpinData.PayLinePrizeValue);
            }
        }

        public void UpdateBalanceStartSpin()
        {
            if (IsPlayReal)
            {
                if (Model.MoneyType == 0)
                {
                    GameManager.Instance.AccountInfo.ZeniBalance -= Model.GamePlayer.SpinData.TotalBetValue;
                    GameManager.Instance.UpdateAccount();
                }
                else
                {
                    GameManager.Instance.AccountInfo.ZonBalance -= Model.GamePlayer.SpinData.TotalBetValue;
                    GameManager.Instance.UpdateAccount();
                }
            }
            else if (Model.TotalFreeSpin == 0)
            {
                Model.TrialBalance -= Model.GamePlayer.SpinData.TotalBetValue;
                View.NormalView.UpdateTrialBalance(Model.TrialBalance);
            }
        }

        public void UpdateBalance(long value)
        {
            if (IsPlayReal)
            {
                if (Model.MoneyType == 0)
                {
                    // The new balance is written to the account and then read back into the model,
                    // so the next credit builds on it; for example, 10000 plus a win of 2500
                    // leaves 12500 in both.
                    GameManager.Instance.AccountInfo.ZeniBalance = Model.ZeniBalance + value;
                    GameManager.Instance.UpdateAccount();
                    Model.ZeniBalance = GameManager.Instance.AccountInfo.ZeniBalance;
                }
                else
                {
                    GameManager.Instance.AccountInfo.ZonBalance = Model.ZonBalance + value;
                    GameManager.Instance.UpdateAccount();
                    Model.ZonBalance = GameManager.Instance.AccountInfo.ZonBalance;
                }
            }
            else
            {
                Model.TrialBalance += value;
                View.NormalView.UpdateTrialBalance(Model.TrialBalance);
            }
        }

        public void UpdateWinValue(long winValue)
        {
            View.MenuView.SetUIWinValue(winValue);
        }

        #endregion
    }
}
