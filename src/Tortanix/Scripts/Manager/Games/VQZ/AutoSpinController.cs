using Tortanix.Scripts.Models.Games.VQZ;

namespace Tortanix.Scripts.Manager.Games.VQZ
{
    /// <summary>
    /// Sub-game for auto spins: the client's own run spins once each time the last spin is done;
    /// a server-run one is registered on the hub and its spins come from the server.
    /// </summary>
    public class AutoSpinController : VQZBehaviour, ISubGame
    {
        private ISubGame _lastGame;

        private bool _isPlay;

        /// <summary>
        /// The client's run of the given count on the current lines.
        /// </summary>
        public void StartAutoClient(int count)
        {
            Manager.PlayAutoSpin();
            Controller.StartAutoSpin(count);
        }

        /// <summary>
        /// Registers the run on the hub; x2 and the bet stay off while it plays.
        /// </summary>
        public void StartAutoServer(AutoServerConfig data)
        {
            Manager.PlayAutoSpin();
            Manager.Hub.RegisterAuto(data);
            View.MenuView.SetBtnX2(false);
            View.MenuView.SetBtnChangeBet(false);
        }

        public void Show()
        {
            View.AutoView.Show();
        }

        public void Hide()
        {
        }

        public void PlayStart() { _isPlay = true; }

        public void PlayPause() { _isPlay = false; }

        /// <summary>
        /// Resuming fires one spin at once instead of waiting for the next trigger.
        /// </summary>
        public void PlayResume()
        {
            _isPlay = true;
            PlayOne();
        }

        public void PlayOne()
        {
            Controller.AutoSpinOne();
        }

        public void PlayFast() { }

        public void PlayStop() { _isPlay = false; }

        public bool IsPlaying() { return _isPlay; }

        void ISubGame.SetLastGame(ISubGame lastGame) { _lastGame = lastGame; }

        ISubGame ISubGame.GetLastGame() { return _lastGame; }

        public void PlayLostConnect() { }
    }
}
