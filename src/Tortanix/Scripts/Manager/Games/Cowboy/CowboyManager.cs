using Tortanix.Scripts.Connection;
using Tortanix.Scripts.Enums;

namespace Tortanix.Scripts.Manager.Games.Cowboy
{
    /// <summary>
    /// The Cowboy game's root, over the slot games' shared manager; it starts in trial play unless
    /// real play was chosen.
    /// </summary>
    public class CowboyManager : SlotGameManager<CowboyManager, GameView, GameController, CoreData, CowboyHub>
    {
        protected override EGame Game
        {
            get { return EGame.Cowboy; }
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
