/*
 * Names three top-up panels coded 1 to 3; zero has no member.
 */
using UnityEngine;

namespace Tortanix.Scripts.Manager.Profile
{
    public enum TopupComponent
    {
        TopupByIap =1,
        TopupByCard =2,
        TopupByAgency=3,
        
    }
}
