/*
 * Names the captcha contexts with explicit codes, with None at zero as the default value.
 */
using UnityEngine;

namespace Tortanix.Scripts.Enums
{
    public enum ECaptchaType
    {
        None =0,
        AccountCaptcha =1,
        GiftCodeCaptcha=2,
        ProfileCaptcha=3,
    }
    
}
