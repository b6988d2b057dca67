using Tortanix.Scripts.Connection;
using Tortanix.Scripts.Enums;
using Tortanix.Scripts.Managers.Games.MultiGames;

namespace Tortanix.Scripts.Manager.Games.VQZ
{
    /// <summary>
    /// The VQZ game's root, over the slot games' shared manager; it starts in trial play unless
    /// real play was chosen. OnMinimize and OnNoneMinimize tell when the game goes to a side slot
    /// and when it comes back.
    /// </summary>
    public class VQZManager : SlotGameManager<VQZManager, GameView, GameController, CoreData, VQZHub>
    {
        public delegate void EventMinimize();
        public static event EventMinimize OnMinimize;
        public static event EventMinimize OnNoneMinimize;

        private void OnEnable()
        {
            MultiGameManager.OnShowMainGame += ShowMainGame;
        }

        private void OnDisable()
        {
            MultiGameManager.OnShowMainGame -= ShowMainGame;
        }

        private void ShowMainGame(EGame game)
        {
            EventMinimize handler = game == EGame.VQZ ? OnNoneMinimize : OnMinimize;
            if (handler != null)
            {
                handler();
            }
        }

        protected override EGame Game
        {
            get { return EGame.VQZ; }
        }

        protected override void Start()
        {
            base.Start();
            if (!Controller.IsPlayReal)
            {
                Controller.PlayTrial();
            }
        }
    }
}
