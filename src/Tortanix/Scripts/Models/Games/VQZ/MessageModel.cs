/*
 * Pairs message text and an Id with a nested MessageInfo.
 */
namespace Tortanix.Scripts.Models.Games.VQZ
{
    public class MessageModel
    {
        public string Content { get; set; }
        public int Id { get; set; }
        public MessageInfo Info { get; set; }
    }
}
