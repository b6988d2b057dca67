/*
 * Runs the X2 side round as an ISubGame. Show starts it through CowboyManager and opens X2View
 * with the starting bet. CallPlayX2 sends the chosen card over the hub, and ResultX2 passes the
 * step and prize from Model.X2Data to the view. Hide stops the round, reports its end and returns
 * to the menu. isRunning is the only play state; the Play methods toggle it and IsPlaying reads
 * it.
 */
using Tortanix.Scripts.Models.Games.Cowboy;

namespace Tortanix.Scripts.Manager.Games.Cowboy
{
    public class X2Controller : CowboyBehaviour, ISubGame
    {
        public int CurrentStep;

        private bool isRunning;

        private ISubGame lastGame;

        public void CallPlayX2(int card)
        {
            // Only sends the chosen card; the outcome comes back through Model.X2Data and is shown
            // by ResultX2.
            CowboyManager.Instance.Hub.PlayX2Game(card);
        }

        public void ResultX2()
        {
            View.X2View.CheckResult(Model.X2Data.CurrentStep, Model.X2Data.PrizeValue);
        }


        #region ISubGame

        public void Show()
        {
            CowboyManager.Instance.PlayX2Game();
            View.X2View.Show(Model.X2Data.StartBetValue);
        }

        public void Hide()
        {
            Controller.StopX2();
            CowboyManager.Instance.OnX2GameEnd();
            View.MenuView.Show();
        }

        public void PlayStart()
        {
            isRunning = true;
        }

        public void PlayPause()
        {
            isRunning = false;
        }

        public void PlayResume()
        {
            isRunning = true;
        }

        public void PlayOne()
        {
        }

        public void PlayFast()
        {
        }

        public void PlayStop()
        {
            isRunning = false;
        }

        public bool IsPlaying()
        {
            return isRunning;
        }

        /// <summary>
        /// Stores the sub-game to return to, reachable only through the ISubGame interface.
        /// </summary>
        void ISubGame.SetLastGame(ISubGame _lastGame)
        {
            lastGame = _lastGame;
        }

        ISubGame ISubGame.GetLastGame()
        {
            return lastGame;
        }

        public void PlayLostConnect()
        {

        }
        #endregion
    }
}
