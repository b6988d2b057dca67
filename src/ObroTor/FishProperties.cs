using Newtonsoft.Json;

namespace ObroTor
{
	/// <summary>
	/// One fish as the server describes it, a JSON object: its id and kind, the path it swims
	/// (PathStore's), how slowly (a path's durations are multiplied by speed), how far its bends
	/// are widened, and how long it has already swum when it arrives; with where it is in its
	/// life on the client.
	/// </summary>
	public class FishProperties
	{
		public int fishId;
		public int fishType;
		public int pathId;
		public float speed = 1f;
		public float radiusScale;
		public float timeLived;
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
