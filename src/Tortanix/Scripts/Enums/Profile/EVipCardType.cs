using UnityEngine;

namespace Tortanix.Scripts.Enums.Profile
{
    /// <summary>
    /// Tiers are ordered by value from 1 to 7, so a higher number is a higher tier; there is no 0
    /// tier.
    /// </summary>
    public enum EVipCardType
    {
        Rock =1, // Đá
        Bronze = 2, //Đồng
        Sliver = 3, // Bạc
        Gold =4, // Vàng 
        Platinum = 5, // Bạch kim 
        Diamond = 6, // Kim cương 
        SuperVip =7, // Siêu vip
    }
}
