using UnityEngine;

namespace Tortanix.Scripts.Managers.Profile.Shop.Exchange
{
    /// <summary>
    /// Starts at 1, so a default value selects no exchange tab.
    /// </summary>
    public enum ExchangeZonComponent
    {
        Agency = 1,
        Card =2,
        Prepay=3,
        PostPaid=4
        
    }
}
