/*
 * Bundles two independent lists, PricePayOne prices and MethodPayOne methods. Both start null, and
 * nothing in the class links an entry in one list to an entry in the other.
 */
using System.Collections.Generic;

namespace Tortanix.Scripts.Models.Shop
{
    public class ListMethodPayOne
    {
        #region Fields

        private List<PricePayOne> _prices;
        private List<MethodPayOne> _list;

        #endregion

        #region Properties

        public List<PricePayOne> Prices
        {
            get { return _prices; }
            set { _prices = value; }
        }

        public List<MethodPayOne> List
        {
            get { return _list; }
            set { _list = value; }
        }

        #endregion
    }
}
