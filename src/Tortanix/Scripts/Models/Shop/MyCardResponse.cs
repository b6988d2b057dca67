/*
 * Result of a top-up request: an int response code, a description, the topped-up amount, a return
 * URL and an order ID. Each is a direct get/set wrapper over its field, with defaults of 0 or
 * null.
 */
namespace Tortanix.Scripts.Models.Shop
{
    public class MyCardResponse
    {

        #region Fields

        private int _responseCode;
        private string _description;
        private long _amountTopup;
        private string _returnUrl;
        private long _orderId;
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

        /// <summary>
        /// Backed by _returnUrl and null until set, so any caller that uses it must handle null.
        /// </summary>
        public string URLReturn
        {
            get { return _returnUrl; }
            set { _returnUrl = value; }
        }

        public long OrderID
        {
            get { return _orderId; }
            set { _orderId = value; }
        }
        #endregion
    }
}
