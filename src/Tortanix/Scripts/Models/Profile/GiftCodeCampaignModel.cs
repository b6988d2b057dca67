using System.Collections.Generic;

namespace Tortanix.Scripts.Models.Profile
{
    /// <summary>
    /// A batch of gift codes of one value; Used counts the codes taken.
    /// </summary>
    public class GiftCodeCampaignModel
    {
        public int CampaignID { get; set; }

        public long Value { get; set; }

        public int Quantity { get; set; }

        public int Used { get; set; }

        public bool Cancelled { get; set; }

        public List<string> Codes { get; set; }
    }
}
