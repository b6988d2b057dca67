/*
 * Condition and money enums that match the Cowboy ones member for member, in their own namespace.
 */
using UnityEngine;

namespace Tortanix.Scripts.Models.Games.VQZ
{
    public enum ECondition
    {
        None,
        OutOfMoney,
        SpinCount,
        BigWin,
        WinJackpot,
        BalanceUpTo,
        BalanceDownTo,
    }
    public enum EMoneyType
    {
        ZENI,ZON
    }
}
