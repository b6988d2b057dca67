/*
 * Names two OTP delivery kinds, SMS as 1 and app as 2; zero is unnamed.
 */
using UnityEngine;

namespace Tortanix.Scripts.Enums
{
    public enum EOtpType
    {
        SmsOtp =1,
        AppOtp = 2
        
    }
}
