/*
 * Serializable result of a system transfer: response code, received amount, description and two
 * balances.
 */
using System;

namespace Tortanix.Scripts.Models.Shop
{
	[Serializable]
	public class SystemTransferResultModel
	{
		/// <summary>
		/// ResponseCode is a long; this class maps no code to success or failure.
		/// </summary>
		private long responseCode;

		private long receiveAmount;

		private string description;

		/// <summary>
		/// NewBalance and EndBalance are separate values; nothing here keeps them equal.
		/// </summary>
		private long newBalance;

		private long endBalance;

		public long ResponseCode
		{
			get
			{
				return this.responseCode;
			}
			set
			{
				this.responseCode = value;
			}
		}

		public long ReceiveAmount
		{
			get
			{
				return this.receiveAmount;
			}
			set
			{
				this.receiveAmount = value;
			}
		}

		public string Description
		{
			get
			{
				return this.description;
			}
			set
			{
				this.description = value;
			}
		}

		public long NewBalance
		{
			get
			{
				return this.newBalance;
			}
			set
			{
				this.newBalance = value;
			}
		}

		public long EndBalance
		{
			get
			{
				return this.endBalance;
			}
			set
			{
				this.endBalance = value;
			}
		}
	}
}
