/*
 * Plain data for a game session's accumulation: revenue, rate, remaining time, item count and
 * prize total. The expiry date and time span are kept as strings, not parsed types.
 */
using System;

namespace Tortanix.Scripts.Models.Games.Cowboy
{
    public class AccumulateGame
    {
        public long GameSessionID { get; set; }

        public long Revenue { get; set; }

        public int AccumulateRate { get; set; }

        public long TimeRemain { get; set; }

        public int Items { get; set; }

        public long TotalPrizeValue { get; set; }

        public string DateExpire { get; set; }

        public string TimeSpan { get; set; }
    }
}
