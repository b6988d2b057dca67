/*
 * Tracks where a user is, from NotLogin at 0, the default, up to InGame at 2.
 */
using UnityEngine;

namespace Tortanix.Scripts.Enums
{
    public enum EUserState
    {
        NotLogin =0,
        InLobby =1,
        InGame=2,
    }
}
