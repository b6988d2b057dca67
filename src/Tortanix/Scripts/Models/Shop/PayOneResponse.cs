/*
 * Top-up result holding a response code, a description, the amount, a return URL and an int trade
 * type. Unlike MyCardResponse it carries no order ID. Every property passes values through
 * unchanged.
 */
namespace Tortanix.Scripts.Models.Shop
{
    public class PayOneResponse
    {
        #region Fields

        private int _responseCode;
        private string _description;
        private long _amountTopup;
        private string _returnUrl;
        private int _tradeType;
        #endregion

        #region Properties

        public int responseCode
        {
            get { return _responseCode; }
            set { _responseCode = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public long amountTopup
        {
            get { return _amountTopup; }
            set { _amountTopup = value; }
        }

        public string URLReturn
        {
            get { return _returnUrl; }
            set { _returnUrl = value; }
        }

        /// <summary>
        /// A plain int with no range check. Any value passes through unchanged, including 0 when it
        /// was never set.
        /// </summary>
        public int TradeType
        {
            get { return _tradeType; }
            set { _tradeType = value; }
        }
        #endregion
    }
}
