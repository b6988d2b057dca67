/*
 * One price row for a payment method: an ID, the method name, and a partner amount and an input
 * amount, all held as plain get/set properties.
 */
namespace Tortanix.Scripts.Models.Shop
{
    public class ListPricePayone
    {
        #region Fields

        private int _id;
        private string _paymentMethod;
        /// <summary>
        /// Int here, while PricePayOne.amountPartnerField is a long. Copying a long value into this
        /// field needs an explicit cast, which overflows past 2,147,483,647.
        /// </summary>
        private int _amountPartner;
        private int _amountInput;
        
        #endregion

        #region Properties

        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public string PaymentMethod
        {
            get { return _paymentMethod; }
            set { _paymentMethod = value; }
        }

        public int AmountPartner
        {
            get { return _amountPartner; }
            set { _amountPartner = value; }
        }

        public int AmountInput
        {
            get { return _amountInput; }
            set { _amountInput = value; }
        }

        #endregion

    }
}
