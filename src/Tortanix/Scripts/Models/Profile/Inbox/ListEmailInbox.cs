/*
 * Holds the PageInbox entries of an inbox listing together with its current, total and unread
 * counters.
 */
using System.Collections.Generic;

namespace Tortanix.Scripts.Models.Profile.Inbox
{
    public class ListEmailInbox
    {
        public int current { get; set; }

        public int total { get; set; }

        public int unread { get; set; }
        public List<PageInbox> pages { get; set; }
    }
}
