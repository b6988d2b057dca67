/*
 * Names how a user logged in, with codes 0 to 3 and None as the default.
 */
using UnityEngine;

namespace Tortanix.Scripts.Enums
{
    public enum ELoginType
    {
        None =0,
        NormalLogin = 1,
        FacebookLogin = 2,
        GoogleLogin = 3
        
    }
}
