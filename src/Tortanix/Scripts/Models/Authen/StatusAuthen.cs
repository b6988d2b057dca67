/*
 * Reports an auth result, with SUCCESS at 0 as the default, then FAILSE and CANCEL.
 */
using UnityEngine;

namespace Tortanix.Scripts.Models.Authen
{
    public enum StatusAuthen
    {
        SUCCESS =0,
        FAILSE =1,
        CANCEL = 2
    }
}
