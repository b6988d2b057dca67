/*
 * Holds a list of PageOutbox entries with current and total counters, but no unread count.
 */
using System.Collections.Generic;

namespace Tortanix.Scripts.Models.Profile.Mail
{
    public class ListEmailOutbox
    {
        public int current { get; set; }
        public int total { get; set; }
        public List<PageOutbox> pages { get; set; }
    }
}
