/*
 * Plain notification record holding a range, a type, IDs for the notification and the game, and
 * the message text.
 */
using System;

namespace Tortanix.Scripts.Models.Common
{
    public class NotifyModel
    {
        public string Range { get; set; }

        public int Type { get; set; }

        public long NotificationID { get; set; }

        public int GameID { get; set; }

        public string Message { get; set; }
    }
}
