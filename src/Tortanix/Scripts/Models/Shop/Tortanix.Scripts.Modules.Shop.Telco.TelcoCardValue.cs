/*
 * Serializable telco card line: product, card value, user, Zon value, quantity and total.
 */
namespace Tortanix.Scripts.Models.Shop
{
	[System.Serializable]
	public class TelcoCardValue
	{
		private int productID;

		private string productName;

		/// <summary>
		/// decimal keeps card values exact, unlike the long money fields below.
		/// </summary>
		private decimal cardValue;

		private string username;

		private long zonValue;

		private int quantity;

		/// <summary>
		/// TotalMoney is set by callers; nothing in this class computes it from Quantity.
		/// </summary>
		private long totalMoney;

		public int ProductID
		{
			get
			{
				return this.productID;
			}
			set
			{
				this.productID = value;
			}
		}

		public string ProductName
		{
			get
			{
				return this.productName;
			}
			set
			{
				this.productName = value;
			}
		}

		public decimal CardValue
		{
			get
			{
				return this.cardValue;
			}
			set
			{
				this.cardValue = value;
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

		public long ZonValue
		{
			get
			{
				return this.zonValue;
			}
			set
			{
				this.zonValue = value;
			}
		}

		public int Quantity
		{
			get
			{
				return this.quantity;
			}
			set
			{
				this.quantity = value;
			}
		}

		public long TotalMoney
		{
			get
			{
				return this.totalMoney;
			}
			set
			{
				this.totalMoney = value;
			}
		}
	}
}
