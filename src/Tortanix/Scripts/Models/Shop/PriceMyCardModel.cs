/*
 * One purchasable product: an int product ID, an amount, a product name and a ZdoValue. Each is
 * read and written directly through its property.
 */
namespace Tortanix.Scripts.Models.Shop
{
    public class PriceMyCardModel
    {
        #region Fields

        private int _productId;
        private int _amount;
        private string _productName;
        private int _zdoValue;
        #endregion

        #region Properties

        public int ProductID
        {
            get { return _productId; }
            set { _productId = value; }
        }

        /// <summary>
        /// ProductID, Amount and ZdoValue are all int, so no value above 2,147,483,647 can be
        /// stored in them without overflow.
        /// </summary>
        public int Amount
        {
            get { return _amount; }
            set { _amount = value; }
        }

        public string ProductName
        {
            get { return _productName; }
            set { _productName = value; }
        }

        public int ZdoValue
        {
            get { return _zdoValue; }
            set { _zdoValue = value; }
        }
        #endregion
    }
}
