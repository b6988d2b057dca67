/*
 * Holds a list of Telco entries and a list of PriceModel entries side by side. The two lists are
 * set separately, start null and are not cross-checked.
 */
using System.Collections.Generic;

namespace Tortanix.Scripts.Models.Shop
{
    public class ListTelcoModel
    {
        #region Fields

        private List<Telco> _listTelco;
        private List<PriceModel> _listPrice;
        #endregion

        #region Properties

        public List<Telco> ListTelco
        {
            get { return _listTelco; }
            set { _listTelco = value; }
        }

        public List<PriceModel> ListPrice
        {
            get { return _listPrice; }
            set { _listPrice = value; }
        }
        #endregion
    }
}
