/*
 * Names the two money kinds as Zeni 1 and Zon 2; zero has no member, so a default value matches
 * neither.
 */
using UnityEngine;

namespace Tortanix.Scripts.Enums
{
    public enum EMoneyType
    {
        Zeni =1,
        Zon =2
    }
}
