/*
 * Public auto-play fields: a lines string, money type, bet, two float timers, and the last
 * GamePlayer spin, which is null until set.
 */
using Tortanix.Scripts.Services;

namespace Tortanix.Scripts.Models.Games.Farm
{
    public class SlotAutoPlayData
    {
        public bool isAutoPlay;
        public string lines;
        public int moneyType;
        public long betValue;
        public float waitTime;
        public float lastSpinTime;
        public GamePlayer lastSpin;
    }
}
