/*
 * One price entry for a carrier: a base amount, the carrier name, promotion and multiplier
 * factors, a money type code and a total. Every value is stored as set, with no calculation
 * between them.
 */
namespace Tortanix.Scripts.Models.Shop
{
    public class PriceModel
    {
        #region Fields

        private long _amount;
        private string _telcoName;
        /// <summary>
        /// Promotion and Multiplier are float, so they keep about seven significant digits; a
        /// multiplier of 1.1 is stored only approximately.
        /// </summary>
        private float _promotion;
        private float _multiplier;
        private int _moneyType;
        private long _totalMoney;

        #endregion

        #region Properties
        public long Amount
        {
            get { return _amount; }
            set { _amount = value; }
        }

        public string TelcoName
        {
            get { return _telcoName; }
            set { _telcoName = value; }
        }

        public float Promotion
        {
            get { return _promotion; }
            set { _promotion = value; }
        }

        public float Multiplier
        {
            get { return _multiplier; }
            set { _multiplier = value; }
        }

        public int MoneyType
        {
            get { return _moneyType; }
            set { _moneyType = value; }
        }

        /// <summary>
        /// Not derived from Amount, Promotion or Multiplier in this class, so whoever builds the
        /// object must supply it.
        /// </summary>
        public long TotalMoney
        {
            get { return _totalMoney; }
            set { _totalMoney = value; }
        }
        #endregion
    }
}
