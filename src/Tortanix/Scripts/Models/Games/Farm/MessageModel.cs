/*
 * Message text and id, with a MessageInfo that stays null until assigned.
 */
namespace Tortanix.Scripts.Models.Games.Farm
{
    public class MessageModel
    {
        public string Content { get; set; }
        public int Id { get; set; }
        public MessageInfo Info { get; set; }
    }
}
