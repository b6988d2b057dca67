using Newtonsoft.Json;

namespace Tortanix.Scripts.Models.Authen
{
    /// <summary>
    /// The reply to a login or OTP step, in the ResponseModel envelope. Code 1 is a finished
    /// login, 2 asks for the OTP step, and a negative code is an error such as -650 for a used or
    /// expired OTP.
    /// </summary>
    public class AuthenModel : ResponseModel
    {
        public const long Success = 1;
        public const long NeedOtp = 2;

        [JsonProperty("d")]
        public AccountModel account { get; set; }
    }
}
