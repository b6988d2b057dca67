// Stand-in game backend: the VQZ slot's HTTP side. The fund event runs through each day that
// VQZEventDays names (the days that the client's EventConfig names: 2, 4 and 6, Monday, Wednesday
// and Friday, Sunday being 1): then each room's jackpot fund plays x2 (remainX2). Before a named
// day of the week, the event waits for it (status 1): remainTime counts the seconds to its start,
// when the next x2 (nextX2) comes. Once the week's last named day is over, the event is off
// (status -1) until the next week.
using System;
using System.Linq;
using Microsoft.AspNetCore.Builder;

namespace GameServer
{
    public partial class StandInServer
    {
        /// <summary>The event's days of the week, in order.</summary>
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
            int today = (int)now.DayOfWeek + 1;
            int next = VQZEventDays.FirstOrDefault(d => d >= today);
            bool on = next == today;
            return new
            {
                status = next > 0 ? 1 : -1,
                remainTime = next > today ? (long)(now.Date.AddDays(next - today) - now).TotalSeconds : 0,
                list = Enumerable.Range(1, 3).Select(r => new { roomID = r, nextX2 = next > today ? 2 : 0, remainX2 = on ? 2 : 0 }).ToList(),
            };
        }
    }
}
