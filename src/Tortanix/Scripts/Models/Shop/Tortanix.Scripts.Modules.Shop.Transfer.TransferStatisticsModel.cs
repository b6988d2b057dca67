/*
 * Serializable snapshot of an account's Zon and Zeni stock and balance, plus a response status.
 */
namespace Tortanix.Scripts.Models.Shop
{
	[System.Serializable]
	public class ZonStockBalance
	{
		/// <summary>
		/// AccountID is an int here, so ids above 2,147,483,647 do not fit, unlike
		/// TransferConfirmModel's long.
		/// </summary>
		private int accountID;

		private string username;

		/// <summary>
		/// Stock and balance are held separately for each currency; no field here ties one to the
		/// other.
		/// </summary>
		private long zonStock;

		private long zeniStock;

		private long zonBalance;

		private long zeniBalance;

		private int responseStatus;

		public int AccountID
		{
			get
			{
				return this.accountID;
			}
			set
			{
				this.accountID = value;
			}
		}

		public string Username
		{
			get
			{
				return this.username;
			}
			set
			{
				this.username = value;
			}
		}

		public long ZonStock
		{
			get
			{
				return this.zonStock;
			}
			set
			{
				this.zonStock = value;
			}
		}

		public long ZeniStock
		{
			get
			{
				return this.zeniStock;
			}
			set
			{
				this.zeniStock = value;
			}
		}

		public long ZonBalance
		{
			get
			{
				return this.zonBalance;
			}
			set
			{
				this.zonBalance = value;
			}
		}

		public long ZeniBalance
		{
			get
			{
				return this.zeniBalance;
			}
			set
			{
				this.zeniBalance = value;
			}
		}

		public int ResponseStatus
		{
			get
			{
				return this.responseStatus;
			}
			set
			{
				this.responseStatus = value;
			}
		}
	}
}
