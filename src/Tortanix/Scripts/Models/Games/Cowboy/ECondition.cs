/*
 * Uses the same condition names and implicit values 0 to 6 as the Farm and VQZ enums, but is a
 * separate type.
 */
using UnityEngine;

namespace Tortanix.Scripts.Models.Games.Cowboy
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
