namespace Tortanix.Scripts.Manager.Games.VQZ
{
    /// <summary>
    /// The x2 side game: the server draws each pick, and this class keeps the sub-game state.
    /// </summary>
    public class X2Controller : VQZBehaviour, ISubGame
    {
        private bool _isRunning;

        private ISubGame _lastGame;

        /// <summary>
        /// Sends the card picked (1 or 2); the outcome comes back as X2GameResult.
        /// </summary>
        public void CallPlayX2(int card)
        {
            Manager.Hub.PlayX2Game(card);
        }

        public void ResultX2()
        {
            View.X2View.CheckResult(Model.X2Data.CurrentStep, Model.X2Data.PrizeValue);
        }

        #region ISubGame

        public void Show()
        {
            Manager.PlayX2Game();
            View.X2View.Show(Model.X2Data.StartBetValue);
        }

        /// <summary>
        /// Ends x2 on the server, hands back to the last game and shows the menu again.
        /// </summary>
        public void Hide()
        {
            Controller.StopX2();
            Manager.OnX2GameEnd();
            View.MenuView.Show();
        }

        public void PlayStart() { _isRunning = true; }

        public void PlayPause() { _isRunning = false; }

        public void PlayResume() { _isRunning = true; }

        public void PlayOne() { }

        public void PlayFast() { }

        public void PlayStop() { _isRunning = false; }

        public bool IsPlaying() { return _isRunning; }

        void ISubGame.SetLastGame(ISubGame game) { _lastGame = game; }

        ISubGame ISubGame.GetLastGame() { return _lastGame; }

        public void PlayLostConnect() { }

        #endregion
    }
}
