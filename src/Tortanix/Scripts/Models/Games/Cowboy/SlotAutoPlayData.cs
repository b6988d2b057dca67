/*
 * Auto-play state as public fields: an on/off flag, lines, money type, bet, two float timings and
 * the last spin.
 */
namespace Tortanix.Scripts.Models.Games.Cowboy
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
