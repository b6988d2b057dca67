/*
 * Room, money type as a plain int, and line data kept as an unparsed string.
 */
namespace Tortanix.Scripts.Models.Games.Farm
{
    public class MessageInfo
    {
        public int RoomID { get; set; }
        public int MoneyType { get; set; }
        public string LineData { get; set; }
    }
}
