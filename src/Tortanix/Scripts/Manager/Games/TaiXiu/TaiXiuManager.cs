using System.Collections.Generic;
using Tortanix.Scripts.Connection;
using UnityEngine;

namespace Tortanix.Scripts.Manager.Games.TaiXiu
{
    /// <summary>
    /// The Tai Xiu game: its table and the dice sprites, by face value from 1. On start it joins
    /// the mini-game hub, which is made with its listeners on first use.
    /// </summary>
    public class TaiXiuManager : BSingleton<TaiXiuManager>
    {
        public List<Sprite> SpriteDices = new List<Sprite>();
        public TaiXiuContainer Container;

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
