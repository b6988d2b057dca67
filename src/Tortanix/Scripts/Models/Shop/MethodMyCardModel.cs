/*
 * Stores a payment type and a description as strings through lower-case properties ending in
 * Field. Both are null until assigned, and no value is checked.
 */
namespace Tortanix.Scripts.Models.Shop
{
    public class MethodMyCardModel
    {
        #region Fields

        private string _paymentType;

        private string _descriptions;

        #endregion

        #region Properties

        public string paymentTypeField
        {
            get { return _paymentType; }
            set { _paymentType = value; }
        }

        public string descriptionsField
        {
            get { return _descriptions; }
            set { _descriptions = value; }
        }

        #endregion
    }
}
