using Tortanix.Scripts.Enums;
using UnityEngine;

namespace Assets.Scripts.Managers.Games.MultiGames
{
    /// <summary>
    /// A side slot of the multi-game view, holding the game shown in it; NotChoose while empty.
    /// </summary>
    public class MultiGameElement : MonoBehaviour
    {
        public EGame GameId = EGame.NotChoose;
    }
}
