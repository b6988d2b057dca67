/*
 * Auto-play settings and timing state held in public fields, plus the GamePlayer from the last
 * spin.
 */
namespace Tortanix.Scripts.Models.Games.VQZ
{
    public class SlotAutoPlayData
    {
        public bool isAutoPlay = false;
        public string lines;
        public int moneyType = 0;
        public long betValue = 0;
        public float waitTime;
        public float lastSpinTime = 0;
        public GamePlayer lastSpin;
    }
}
