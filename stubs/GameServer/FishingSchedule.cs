// Stand-in game backend: the times of a fishing table, in seconds; a test may shorten them for its stay.
namespace GameServer
{
    /// <summary>
    /// How many fish a table keeps and how often a school comes; when the electric, jackpot and
    /// double fish first come and come again after one has gone, and how long these three stay
    /// (0: as long as their paths take them); how often the whole school turns
    /// over; how long an auto-aim turn lasts; and whether a lone player gets a bot for company.
    /// </summary>
    public class FishingSchedule
    {
        public const int TargetTurnSeconds = 15;

        public int FishOnTable = 12;
        public double BatchEvery = 1;
        public double ElectricFirst = 15, ElectricEvery = 25;
        public double JackpotFirst = 30, JackpotEvery = 90;
        public double DoubleFirst = 45, DoubleEvery = 90;
        public double WaveEvery = 60;
        public double SpecialFishLife;
        public double TargetTurn = TargetTurnSeconds;
        public bool Bots = true;
    }
}
