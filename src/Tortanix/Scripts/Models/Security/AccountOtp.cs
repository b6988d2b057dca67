/*
 * Holds string fields for an account's OTP data: the old OTP, the account name, Secret and Verify.
 */
namespace Tortanix.Scripts.Models.Security
{
    public class AccountOtp
    {
        public string OldOtp { get; set; }
        
        public string AccountName { get; set; }

        public string Secret { get; set; }

        public string Verify { get; set; }
    }
}
