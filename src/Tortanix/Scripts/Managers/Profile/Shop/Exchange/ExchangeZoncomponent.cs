/*
 * Three enums name the exchange panels with codes starting at 1. The card and phone flows share
 * codes 1 to 3 but differ at 4, and only the phone flow has 5.
 */
using UnityEngine;

namespace Tortanix.Scripts.Managers.Profile.Shop.Exchange
{
    public enum ExchangeZonForCardComponent
    {
        InputPanel =1,
        ConfirmPanel=2,
        SuccessPanel=3,
        PricePanel=4
    }
    public enum ExchangeZonForPhoneComponent
    {
        InputPanel =1,
        ConfirmPanel=2,
        SuccessPanel=3,
        ListPrice =4,
        Rule =5
    }

    /// <summary>
    /// Prepay and PostPaid here are 3 and 4, not the 1 and 2 they hold in PaidByPhoneType.
    /// </summary>
    public enum ExchangeZonComponent
    {
        Agency = 1,
        Card =2,
        Prepay=3,
        PostPaid=4
        
    }
}
