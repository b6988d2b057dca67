/*
 * Holds a single event id, MyOtpValueChange, set to 1; zero has no name here.
 */
using UnityEngine;

namespace Tortanix.Scripts.Enums
{
    public enum EEventId
    {
        MyOtpValueChange =1
    }
}
