/*
 * Pairs an integer payment ID with a payment method name. Both properties are direct get/set
 * wrappers, defaulting to 0 and null.
 */
namespace Tortanix.Scripts.Models.Shop
{
    public class ListProductPayment
    {
        #region Fields

        private int _paymentId;

        private string _paymentMethod;

        #endregion

        #region Properties

        public int PaymentID
        {
            get { return _paymentId; }
            set { _paymentId = value; }
        }

        public string PaymentMethod
        {
            get { return _paymentMethod; }
            set { _paymentMethod = value; }
        }

        #endregion
    }
}
