/*
 * Names two invite-code views, info as 1 and detail as 2; zero is unnamed.
 */
using UnityEngine;

namespace Tortanix.Scripts.Managers.Profile.Profile.Controler
{
    public enum EInviteCodeComponent
    {
        InfoMyInviteCode =1,
        DetailMyInviteCode=2
    }
}
