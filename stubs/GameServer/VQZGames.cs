// Stand-in game backend: the VQZ slot's HTTP side. The fund event runs on the days that the
// client's EventConfig names (2, 4 and 6: Monday, Wednesday and Friday, Sunday being 1): then
// each room's jackpot fund plays x2; on the other days the event is off (status -1).
using System;
using System.Linq;
using Microsoft.AspNetCore.Builder;

namespace GameServer
{
    public partial class StandInServer
    {
        public static readonly int[] VQZEventDays = { 2, 4, 6 };

        /// <summary>The clock the event reads; a test may set its own.</summary>
        public Func<DateTime> VQZClock { get; set; } = () => DateTime.Now;

        public VQZServerHub VQZ
        {
            get { return (VQZServerHub)Hubs.Find("VQZHub"); }
        }

        private void MapVQZ(WebApplication web)
        {
            MapAccount(web, "/VQZGetEvent", (ctx, a) => VQZEvent(VQZClock()));
        }

        public static object VQZEvent(DateTime now)
        {
            bool on = VQZEventDays.Contains((int)now.DayOfWeek + 1);
            return new
            {
                status = on ? 1 : -1,
                remainTime = 0,
                list = Enumerable.Range(1, 3).Select(r => new { roomID = r, nextX2 = 0, remainX2 = on ? 2 : 0 }).ToList(),
            };
        }
    }
}
