/*
 * Pairs a long payment ID with a payment method name through paymentIDField and
 * paymentMethodField, which only read and write their fields.
 */
namespace Tortanix.Scripts.Models.Shop
{
    public class MethodPayOne
    {
        #region Fields

        private long _paymentId;

        private string _paymentMethod;

        #endregion

        #region Properties
        public long paymentIDField
        {
            get { return _paymentId; }
            set { _paymentId = value; }
        }

        public string paymentMethodField
        {
            get { return _paymentMethod; }
            set { _paymentMethod = value; }
        }

        #endregion
    }
}
