using System.Linq;
using Tortanix.Scripts.Enums;
using Tortanix.Scripts.Managers.Games.MultiGames;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Managers.Games.MultiGames
{
    /// <summary>
    /// A side slot of the multi-game view, holding the game shown in it; NotChoose while empty.
    /// A touch on the slot brings its game to the main place.
    /// </summary>
    public class MultiGameElement : MonoBehaviour
    {
        public EGame GameId = EGame.NotChoose;

        private void Awake()
        {
            Button button = GetComponent<Button>();
            if (button != null)
            {
                button.onClick.AddListener(ShowMain);
            }
        }

        /// <summary>
        /// Closes a game of the multi-game view. The last one goes back to the lobby; a side game
        /// frees its slot; the main game gives its place to a side game.
        /// </summary>
        public static void Close(EGame gameId)
        {
            MultiGameManager multi = MultiGameManager.Instance;
            MultiGameElement[] slots = multi.GameContainers.Select(c => c.GetComponent<MultiGameElement>()).ToArray();
            MultiGameElement own = slots.FirstOrDefault(s => s.GameId == gameId);
            MultiGameElement other = slots.FirstOrDefault(s => s.GameId != EGame.NotChoose && s.GameId != gameId);
            if (own == null && other == null)
            {
                BDontDestroySingleton<GameManager>.Instance.UserState = EUserState.InLobby;
                BDontDestroySingleton<PopupManager>.Instance.ShowLoadingScene("Lobby");
                return;
            }
            multi.RemoveGame(gameId);
            if (own != null)
            {
                own.Free();
            }
            else
            {
                other.ShowMain();
            }
        }

        /// <summary>
        /// AddGame frees this slot, so that the main game can move into it, and hides the slots
        /// left empty.
        /// </summary>
        private void ShowMain()
        {
            MultiGameManager.Instance.AddGame(GameId);
        }

        private void Free()
        {
            GameId = EGame.NotChoose;
            gameObject.SetActive(false);
        }
    }
}
