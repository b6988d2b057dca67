/*
 * Names the history entry kinds with contiguous codes 0 to 12; the lowercase none at zero is the
 * default value of the type.
 */
using UnityEngine;

namespace Tortanix.Scripts.Enums.Profile
{
    public enum EHistoryType
    {
        none =0,
        CashInByCard =1,
        CashInByBank =2,
        ExchangeVP =3,
        CashInByTransfer =4,
        CashInByIAC =5,
        Channeling =6,
        Event = 7,
        Arrears = 8,
        Reserve_UnReserve =9,
        SmsPlus = 10,
        GiftCode = 11,
        TopupTelco = 12
    }
}
