using Tortanix.Scripts.Connection;
using Tortanix.Scripts.Enums;

namespace Tortanix.Scripts.Manager.Games.Farm
{
    /// <summary>
    /// The Farm game's root, over the slot games' shared manager; it starts in trial play unless
    /// real play was chosen.
    /// </summary>
    public class FarmManager : SlotGameManager<FarmManager, GameView, GameController, CoreData, FarmHub>
    {
        protected override EGame Game
        {
            get { return EGame.Farm; }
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
