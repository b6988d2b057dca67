/*
 * Result of a card purchase: account identity (ID, username, nickname), two balances, the amount
 * charged, an order ID, a result code and the list of CardDetail entries. Every property reads or
 * writes its own field, with no validation and no derived values.
 */
using System.Collections.Generic;
using Tortanix.Scripts.Models.Common;

namespace Tortanix.Scripts.Models.Shop
{
    public class BuyCardResponse
    {
        #region Fields

        private int _accountId;
        private string _username;
        private long _zonBalance;
        private long _zeniBalance;
        private long _zonAmount;
        private long _orderId;
        private string _nickname;
        /// <summary>
        /// Exposed through the property ResponseStatus, not under the field's own name.
        /// </summary>
        private long _resultCode;
        /// <summary>
        /// Null until set. Cards returns this same list instance, so callers must check for null
        /// before iterating and must expect their changes to show in this object.
        /// </summary>
        private List<CardDetail> _cardDetailList;

        #endregion

        #region Properties

        /// <summary>
        /// An int, unlike the other long-valued identifiers in this class. Assigning a long here
        /// needs an explicit cast, which can overflow.
        /// </summary>
        public int AccountID
        {
            get { return _accountId; }
            set { _accountId = value; }
        }

        public string Username
        {
            get { return _username; }
            set { _username = value; }
        }

        public long ZonBalance
        {
            get { return _zonBalance; }
            set { _zonBalance = value; }
        }

        public long ZeniBalance
        {
            get { return _zeniBalance; }
            set { _zeniBalance = value; }
        }

        public long ZonAmount
        {
            get { return _zonAmount; }
            set { _zonAmount = value; }
        }

        public long OrderID
        {
            get { return _orderId; }
            set { _orderId = value; }
        }

        public string Nickname
        {
            get { return _nickname; }
            set { _nickname = value; }
        }

        public long ResponseStatus
        {
            get { return _resultCode; }
            set { _resultCode = value; }
        }

        public List<CardDetail> Cards
        {
            get { return _cardDetailList; }
            set { _cardDetailList = value; }
        }
        #endregion
    }
}
