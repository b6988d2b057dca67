using Newtonsoft.Json;

namespace ObroTor
{
	/// <summary>
	/// One fish as the server describes it, a JSON object: its id and kind, and where it is in its
	/// life on the client.
	/// </summary>
	public class FishProperties
	{
		public int fishId;
		public int fishType;
		[JsonIgnore]
		public FISH_STATUS currentFishStatus = FISH_STATUS.MOVE;

		public FishProperties(string data)
		{
			JsonConvert.PopulateObject(data, this);
		}

		public void SetFishStatus(FISH_STATUS status)
		{
			currentFishStatus = status;
		}
	}
}
