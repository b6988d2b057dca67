/*
 * Plain data holder pairing a bank's numeric ID with its code and name.
 */
namespace Tortanix.Scripts.Models.Common
{
    public class BankModel
    {
        public int BankID { get; set; }

        public string BankCode { get; set; }

        public string BankName { get; set; }
    }
}
