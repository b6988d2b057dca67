/*
 * Configuration that groups a room ID, a line count and a money type with a list of ConditionModel
 * entries.
 */
using System.Collections.Generic;

namespace Tortanix.Scripts.Models.Games.Cowboy
{
    public class AutoServerConfig
    {
        public long RoomId { get; set; }
        public int Lines { get; set; }
        public int MoneyType { get; set; }
        public List<ConditionModel> List { get; set; }
    }
}
