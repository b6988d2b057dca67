/*
 * Serializable transfer input: target nickname, Zon amount, a reason and which system transfer
 * applies.
 */
using System;
using Tortanix.Scripts.Enums.Shop;

namespace Tortanix.Scripts.Models.Shop.Transfer
{
	[Serializable]
	public class InputTransferModel
	{
		private string nickName;

		/// <summary>
		/// The amount is a long and is not checked here, so zero or negative values pass through.
		/// </summary>
		private long totalZonWillTranfer;

		private string reason;

		/// <summary>
		/// Holds the zero value of ESystemTransfer until SystemTransfer is set.
		/// </summary>
		private ESystemTransfer systemTransfer;

		public string NickName
		{
			get
			{
				return this.nickName;
			}
			set
			{
				this.nickName = value;
			}
		}

		public long TotalZonWillTranfer
		{
			get
			{
				return this.totalZonWillTranfer;
			}
			set
			{
				this.totalZonWillTranfer = value;
			}
		}

		public string Reason
		{
			get
			{
				return this.reason;
			}
			set
			{
				this.reason = value;
			}
		}

		public ESystemTransfer SystemTransfer
		{
			get
			{
				return this.systemTransfer;
			}
			set
			{
				this.systemTransfer = value;
			}
		}
	}
}
