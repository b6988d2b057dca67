/*
 * Names the profile panel states 0 to 3, with None at zero as the default.
 */
using UnityEngine;

namespace Tortanix.Scripts.Managers.Profile.Profile.Controler
{
    public enum InfoProfileComponent
    {
        None =0,
        InfoData = 1,
        InfoInput=2,
        OtpInput=3
    }
    
}
