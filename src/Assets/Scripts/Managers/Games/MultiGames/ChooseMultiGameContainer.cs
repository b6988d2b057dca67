using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Managers.Lobby;
using Tortanix.Scripts.AssetBundle;
using Tortanix.Scripts.Enums;
using UnityEngine;

namespace Assets.Scripts.Managers.Games.MultiGames
{
    /// <summary>
    /// The choice of a game to add while in a game: the same tiles as the lobby's list, whose
    /// click adds the game to the multi-game view.
    /// </summary>
    public class ChooseMultiGameContainer : MonoBehaviour
    {
        private void Awake()
        {
            gameObject.AddComponent<ScrollListGameLobby>();
        }

        public void Show(List<EGame> playingGames)
        {
            gameObject.SetActive(true);
        }

        /// <summary>
        /// Unloads the bundle of a game that has been closed.
        /// </summary>
        public void UnloadGame(EGame gameId)
        {
            GameAssetBundle tile = GetComponentsInChildren<GameAssetBundle>(true).FirstOrDefault(t => t.GameId == gameId);
            if (tile != null)
            {
                tile.UnloadGame();
            }
        }
    }
}
