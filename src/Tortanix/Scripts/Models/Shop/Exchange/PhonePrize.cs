/*
 * Describes one phone-card prize option for a carrier: its code and name, an exchange rate, an
 * amount and a total. All values are stored exactly as given through get/set properties.
 */
namespace Tortanix.Scripts.Models.Shop.Exchange
{
    public class PhonePrize
    {
        #region Fields

        private string _telcoCode;
        /// <summary>
        /// A double, so a rate such as 0.1 is held only approximately.
        /// </summary>
        private double _exchangeRate;
        private int _amount;
        private int _totalMoney;
        private string _telcoName ;

        #endregion

        #region Properties

        public string TelcoCode
        {
            get { return _telcoCode; }
            set { _telcoCode = value; }
        }

        public double ExchangeRate
        {
            get { return _exchangeRate; }
            set { _exchangeRate = value; }
        }

        public int Amount{
            get { return _amount; }
            set { _amount = value; }
        }

        /// <summary>
        /// Stored independently: the class never recomputes it from Amount and ExchangeRate, so
        /// whoever fills the object must keep the three consistent.
        /// </summary>
        public int TotalMoney
        {
            get { return _totalMoney; }
            set { _totalMoney = value; }
        }

        public string TelcoName
        {
            get { return _telcoName; }
            set { _telcoName = value; }
        }
        
        #endregion
    }
}
