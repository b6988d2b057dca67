/*
 * Serializable telco product: id, code, name, a face value and a partner value.
 */
namespace Tortanix.Scripts.Models.Shop
{
	[System.Serializable]
	public class TelcoProduct
	{
		private int productId;

		private string productCode;

		private string productName;

		/// <summary>
		/// ProductValue is an int while ProductPartnerValue is a long, so only the partner value
		/// can exceed 2,147,483,647.
		/// </summary>
		private int productValue;

		private long productPartnerValue;

		public int ProductId
		{
			get
			{
				return this.productId;
			}
			set
			{
				this.productId = value;
			}
		}

		public string ProductCode
		{
			get
			{
				return this.productCode;
			}
			set
			{
				this.productCode = value;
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

		public int ProductValue
		{
			get
			{
				return this.productValue;
			}
			set
			{
				this.productValue = value;
			}
		}

		public long ProductPartnerValue
		{
			get
			{
				return this.productPartnerValue;
			}
			set
			{
				this.productPartnerValue = value;
			}
		}
	}
}
