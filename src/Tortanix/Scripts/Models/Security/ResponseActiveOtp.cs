/*
 * Holds an OTP reply: account name, Verify string, an integer ReturnCode, SecKey and message text
 * in Mess.
 */
namespace Tortanix.Scripts.Models.Security
{
    public class ResponseActiveOtp
    {
        public string AccountName { get; set; }
        
        public string Verify { get; set; }
        
        public int ReturnCode { get; set; }
        
        public string SecKey { get; set; }
        
        public string Mess { get; set; }
    }
}
