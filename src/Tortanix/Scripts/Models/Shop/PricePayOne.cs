/*
 * Price row for a payment method with an ID, a method name, a partner amount and an input amount.
 * All four are exposed through lower-case properties ending in Field.
 */
namespace Tortanix.Scripts.Models.Shop
{
    public class PricePayOne
    {
        #region Fields
        private long _id;

        private string _paymentMethod;

        /// <summary>
        /// A long, unlike the int AmountPartner of ListPricePayone, so a value taken from here may
        /// not fit there.
        /// </summary>
        private long _amountPartner;

        private long _amountInput;

        #endregion

        #region Properties

        public long idField
        {
            get { return _id; }
            set { _id = value; }
        }

        public string paymentMethodField
        {
            get { return _paymentMethod; }
            set { _paymentMethod = value; }
        }

        public long amountPartnerField
        {
            get { return _amountPartner; }
            set { _amountPartner = value; }
        }

        public long amountInputField
        {
            get { return _amountInput; }
            set { _amountInput = value; }
        }
        #endregion
    }
}
