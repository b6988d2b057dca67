using System.Linq;
using Tortanix.Scripts.AssetBundle;
using Tortanix.Scripts.Configs;
using UnityEngine;

namespace Assets.Scripts.Managers.Lobby
{
    /// <summary>
    /// The lobby's list of game tiles: one GameAssetBundle per game of the config, in the order of
    /// PositionLobby1, named after the game, with the lowercase game name as its bundle.
    /// </summary>
    public class ScrollListGameLobby : MonoBehaviour
    {
        private void Awake()
        {
            foreach (ButtonGameConfig config in GameManager.GameConfig.LsButtonGameConfig.OrderBy(c => c.PositionLobby1))
            {
                var tileObject = transform.Find(config.GameId.ToString()).gameObject;
                // The tile wakes only once its game is set, as a prefab's tile would.
                tileObject.SetActive(false);
                var tile = tileObject.GetComponent<GameAssetBundle>();
                tile.GameId = config.GameId;
                tile.AssetBundleName = config.GameId.ToString().ToLower();
                tileObject.SetActive(true);
                tile.LoadStatusGame(config.IsAvaiable);
                tileObject.transform.SetAsLastSibling();
            }
        }
    }
}
