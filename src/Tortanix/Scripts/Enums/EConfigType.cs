/*
 * Tells two configuration kinds apart; Alpha is zero, so it is the default value.
 */
using UnityEngine;

namespace Tortanix.Scripts.Enums
{
    public enum EConfigType
    {
        Alpha =0,
        Real =1
    }
}
