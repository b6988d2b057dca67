/*
 * Holds one VIP level's data: its number and name, VPMin, Zon and VP exchange rates, and monthly,
 * annual and birthday VP values.
 */
namespace Tortanix.Scripts.Models.Profile
{
    public class VipResultModel
    {
        public int VIPLevel { get; set; }
        public string VIPName { get; set; }
        public long VPMin { get; set; }
        public long ZonExchangeRate { get; set; }
        /// <summary>
        /// This is the only fractional field; every other number here is an int or a long.
        /// </summary>
        public float VPExchangeRate { get; set; }
        public long NextLevelVPMonthlyEx { get; set; }
        public long VPMonthlyEx { get; set; }
        public long VPAnnualEx { get; set; }
        public long VPBirthdayEx { get; set; }
    }
}
