/*
 * Room, money type as a plain int, and line data text.
 */
namespace Tortanix.Scripts.Models.Games.VQZ
{
    public class MessageInfo
    {
        public int RoomID { get; set; }
        public int MoneyType { get; set; }
        public string LineData { get; set; }
    }
}
