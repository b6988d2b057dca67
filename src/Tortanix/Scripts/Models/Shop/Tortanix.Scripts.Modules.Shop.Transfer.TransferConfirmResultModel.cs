/*
 * Serializable transfer confirmation: Zon and Zeni balances, account id, username, nickname and
 * status.
 */
namespace Tortanix.Scripts.Models.Shop
{
	[System.Serializable]
	public class TransferConfirmModel
	{
		private long zonBalance;

		private long zeniBalance;

		/// <summary>
		/// AccountID is a long here, while ZonStockBalance holds it as an int.
		/// </summary>
		private long accountID;

		private string username;

		private string nickname;

		/// <summary>
		/// ResponseStatus is a long; ZonStockBalance stores its status as an int.
		/// </summary>
		private long responseStatus;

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

		public long AccountID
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

		public string Nickname
		{
			get
			{
				return this.nickname;
			}
			set
			{
				this.nickname = value;
			}
		}

		public long ResponseStatus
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
