using Newtonsoft.Json;

namespace ObroTor
{
	/// <summary>
	/// The fish that a shot hit, as the server's kill reply names it, a JSON object.
	/// </summary>
	public class FishCollissionData
	{
		public int fishId;

		public FishCollissionData(string data)
		{
			JsonConvert.PopulateObject(data, this);
		}
	}
}
