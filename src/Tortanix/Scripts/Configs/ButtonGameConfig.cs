/*
 * Describes which lobby games are offered, with their status badge and their slot in each of two
 * lobby layouts. GetAvaiableGame builds a fixed list of eight entries, all marked available.
 */
using System.Collections.Generic;
using Tortanix.Scripts.Enums;

namespace Tortanix.Scripts.Configs
{
    public class ButtonGameConfig
    {
        public EGame GameId;
        public bool IsAvaiable;
        public EGameStatus StatusGame;
        /// <summary>
        /// PositionLobby1 and PositionLobby2 give the slot numbers, starting at 1, in the two lobby
        /// layouts.
        /// </summary>
        public int PositionLobby1;
        public int PositionLobby2;

        public ButtonGameConfig(EGame gameId, bool isAvaiable, EGameStatus statusGame, int positionLobby1, int positionLobby2)
        {
            GameId = gameId;
            IsAvaiable = isAvaiable;
            StatusGame = statusGame;
            PositionLobby1 = positionLobby1;
            PositionLobby2 = positionLobby2;
        }

        /// <summary>
        /// Builds a new list on every call, so a caller that changes it does not affect later
        /// callers.
        /// </summary>
        public static List<ButtonGameConfig> GetAvaiableGame()
        {
            // In layout 2, Cowboy and Farm swap slots 4 and 6; every other game keeps its
            // layout 1 slot.
            var list = new List<ButtonGameConfig>
            {
                new ButtonGameConfig(EGame.TaiXiu, true, EGameStatus.Hot, 1, 1),
                new ButtonGameConfig(EGame.VQZ, true, EGameStatus.Event, 2, 2),
                new ButtonGameConfig(EGame.ThreeCard, true, EGameStatus.New, 3, 3),
                new ButtonGameConfig(EGame.Cowboy, true, EGameStatus.None, 4, 6),
                new ButtonGameConfig(EGame.ObroTor, true, EGameStatus.None, 5, 5),
                new ButtonGameConfig(EGame.Farm, true, EGameStatus.New, 6, 4),
                new ButtonGameConfig(EGame.HiLo, true, EGameStatus.ComingSoon, 7, 7),
                new ButtonGameConfig(EGame.MiniPoker, true, EGameStatus.ComingSoon, 8, 8)
            };
            return list;
        }
    }
}
