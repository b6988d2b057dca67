/*
 * Holds EventRoom entries plus remainTime and status; each EventRoom carries roomID, nextX2 and
 * remainX2 as plain ints.
 */
using System.Collections.Generic;

namespace Tortanix.Scripts.Models.Games.VQZ
{
    public class EventModel
    {
        public List<EventRoom> list { get; set; }

        public long remainTime { get; set; }

        public int status { get; set; }
    }

    public class EventRoom
    {
        public int roomID { get; set; }

        public int nextX2 { get; set; }

        public int remainX2 { get; set; }
    }
}
