/*
 * Groups the PhonePrize options under one carrier code. The group's TelcoCode and each prize's own
 * TelcoCode are separate values that this class does not keep in step.
 */
using System.Collections.Generic;

namespace Tortanix.Scripts.Models.Shop.Exchange
{
    public class TelcoPrize
    {
        #region Fields

        private string _telcoCode;
        private List<PhonePrize> _prize;

        #endregion

        #region Propertives

        public string TelcoCode
        {
            get { return _telcoCode; }
            set { _telcoCode = value; }
        }

        public List<PhonePrize> Prize
        {
            get { return _prize; }
            set { _prize = value; }
        }

        #endregion
    }
}
