/*
 * Pairs a partner amount with an input amount, both long and defaulting to 0. The property names
 * end in Field and keep their lower-case casing as written.
 */
namespace Tortanix.Scripts.Models.Shop
{
    public class ListAmountGlobal
    {
        #region Fields

        private long _amountPartners;
        private long _amountInput;
        #endregion

        #region Properties

        public long amountPartnersField
        {
            get { return _amountPartners; }
            set { _amountPartners = value; }
        }

        public long amountInputField
        {
            get { return _amountInput; }
            set { _amountInput = value; }
        }
        #endregion
    }
}
