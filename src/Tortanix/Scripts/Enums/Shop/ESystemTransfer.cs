/*
 * Codes transfer systems with ZON at 0, the default, and the others from 1000 up.
 */
using UnityEngine;

namespace Tortanix.Scripts.Enums.Shop
{
    public enum ESystemTransfer
    {
        ZON =0,
        RIK = 1000,
        ZDO = 1001,
        PEN = 1002
        
        
        
    }
}
