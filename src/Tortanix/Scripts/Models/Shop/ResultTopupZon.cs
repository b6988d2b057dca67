/*
 * Outcome of a top-up: a description, an integer result code and a card value, exposed through
 * lower-case properties that default to null and 0.
 */
namespace Tortanix.Scripts.Models.Shop
{
    public class ResultTopupZon
    {
        #region Fields

        private string _description;
        private int _resultCode;
        private long _valueCard;
        
        #endregion

        #region Properties

        public string description
        {
            get { return _description; }
            set { _description = value; }
        }

        /// <summary>
        /// Backed by _resultCode even though the property is named responseCode.
        /// </summary>
        public int responseCode
        {
            get { return _resultCode; }
            set { _resultCode = value; }
        }

        public long valueCard
        {
            get { return _valueCard; }
            set { _valueCard = value; }
        }
        #endregion

    }
}
