using Tortanix.Scripts.Connection;
using UnityEngine;

namespace Tortanix.Scripts.Managers.Games.ThreeCard
{
    /// <summary>
    /// The Three Card game and its table. On start it joins the mini-game hub, which is made with
    /// its listeners on first use.
    /// </summary>
    public class ThreeCardGameManager : BSingleton<ThreeCardGameManager>
    {
        public ThreeCardContainer Container;

        /// <summary>
        /// The mini-game hub, kept on the GameManager across scenes.
        /// </summary>
        public static MinigameHub Hub
        {
            get
            {
                GameManager manager = BDontDestroySingleton<GameManager>.Instance;
                MinigameHub hub = manager.GetComponent<MinigameHub>();
                if (hub == null)
                {
                    hub = manager.gameObject.AddComponent<MinigameHub>();
                    hub.ClientListener();
                }
                return hub;
            }
        }

        private void Start()
        {
            Hub.Init();
        }
    }
}
