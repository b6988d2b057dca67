/*
 * Serializable top-up request: telco name, amount, total money and mobile number.
 */
namespace Tortanix.Scripts.Models.Shop
{
	[System.Serializable]
	public class TopupTelcoModel
	{
		private string telcoName;

		private long amount;

		private long totalMoney;

		/// <summary>
		/// Mobile is kept as a string, so leading zeros and plus signs are preserved.
		/// </summary>
		private string mobile;

		public string TelcoName
		{
			get
			{
				return this.telcoName;
			}
			set
			{
				this.telcoName = value;
			}
		}

		public long Amount
		{
			get
			{
				return this.amount;
			}
			set
			{
				this.amount = value;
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

		public string Mobile
		{
			get
			{
				return this.mobile;
			}
			set
			{
				this.mobile = value;
			}
		}
	}
}
