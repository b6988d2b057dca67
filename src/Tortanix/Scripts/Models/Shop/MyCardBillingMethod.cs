/*
 * Holds the available billing methods as plain strings alongside a list of ListAmountGlobal amount
 * pairs. Both lists start null, and Methods hands back the same list it stores.
 */
using System.Collections.Generic;

namespace Tortanix.Scripts.Models.Shop
{
    public class MyCardBillingMethod
    {
        #region Fields

        private List<string> _methods;
        private List<ListAmountGlobal> _listAmount;

        #endregion

        #region Properties

        public List<string> Methods
        {
            get { return _methods; }
            set { _methods = value; }
        }

        public List<ListAmountGlobal> ListAmount
        {
            get { return _listAmount; }
            set { _listAmount = value; }
        }

        #endregion
    }
}
