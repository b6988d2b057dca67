/*
 * Serializable transfer payload carrying a single Zon amount.
 */
namespace Tortanix.Scripts.Models.Shop
{
	[System.Serializable]
	public class TransferModel
	{
		private long zonValue;

		/// <summary>
		/// Json.NET reads and writes this property under the key "z".
		/// </summary>
		[Newtonsoft.Json.JsonProperty("z")]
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
	}
}
