/*
 * Gives each game an explicit id, not in numeric order; NotChoose is -1, separate from None at 0,
 * which is the default.
 */
using UnityEngine;

namespace Tortanix.Scripts.Enums
{
    public enum EGame
    {
        NotChoose = -1,
        None = 0,
        TaiXiu = 103,
        HiLo = 105,
        MiniPoker = 101,
        
        VQZ = 201,
        ThreeCard=5,
        
        Cowboy = 203,
        
        Farm=219,
        
        ObroTor = 303,
    }
}
