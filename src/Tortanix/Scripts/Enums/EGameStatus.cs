/*
 * Labels a game's status with codes 0 to 4; None at zero is the default.
 */
using UnityEngine;

namespace Tortanix.Scripts.Enums
{
    public enum EGameStatus
    {
        None = 0,
        New = 1,
        Hot = 2,
        Event = 3,
        ComingSoon = 4
    }
}
