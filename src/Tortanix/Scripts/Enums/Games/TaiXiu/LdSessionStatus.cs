/*
 * Session phases coded 0 to 2, with NOTSTART at zero as the default.
 */
using UnityEngine;

namespace Tortanix.Scripts.Enums.Games.TaiXiu
{
    public enum LdSessionStatus
    {
        NOTSTART =0,
        BETTING =1,
        WAITING = 2
        
    }

}
