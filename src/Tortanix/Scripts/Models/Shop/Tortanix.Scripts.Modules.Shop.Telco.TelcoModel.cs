/*
 * Serializable telco entry holding a code and a name.
 */
namespace Tortanix.Scripts.Models.Shop
{
	[System.Serializable]
	public class Telco
	{
		private string telcoCode;

		private string telcoName;

		/// <summary>
		/// Plain pass-through accessors; no trimming or validation happens on set.
		/// </summary>
		public string telcoCodeField
		{
			get
			{
				return this.telcoCode;
			}
			set
			{
				this.telcoCode = value;
			}
		}

		public string telcoNameField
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
	}
}
