/*
 * Pairs an OTP string with a long value stored as OtpTimeUp.
 */
namespace Tortanix.Scripts.Models.Security
{
    public class OtpValue
    {
        public string OtpString { get; set; }

        public long OtpTimeUp { get; set; }
    }
}
