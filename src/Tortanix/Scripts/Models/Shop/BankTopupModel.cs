/*
 * Carries the outcome of a bank top-up: a numeric response code, a message, the topped-up amount
 * and a return URL. All are plain get/set pass-throughs that default to 0 or null.
 */
namespace Tortanix.Scripts.Models.Shop
{
    public class BankTopupModel
    {
        #region Fields

        private long _responseCode;
        private string _message;
        private long _amountTopup;
        private string _returnUrl;

        #endregion

        #region Properties

        /// <summary>
        /// The lower-case name is the public member name as written, so renaming it changes every
        /// caller that refers to it.
        /// </summary>
        public long responseCode
        {
            get { return _responseCode; }
            set { _responseCode = value; }
        }

        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }

        public long AmountTopup
        {
            get { return _amountTopup; }
            set { _amountTopup = value; }
        }

        public string ReturnURL
        {
            get { return _returnUrl; }
            set { _returnUrl = value; }
        }

        #endregion
    }
}
