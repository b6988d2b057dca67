/*
 * Holds one room's automatic settings: a line data string, a money type and a list of condition
 * entries.
 */
using System.Collections.Generic;


namespace Tortanix.Scripts.Models.Games.VQZ
{
    public class AutoServerConfig
    {
        public long RoomId { get; set; }
        public string LineData { get; set; }


        public int MoneyType { get; set; }
        public List<ConditionModel> List { get; set; }
    }
}
