using Newtonsoft.Json;

namespace ObroTor
{
	/// <summary>
	/// A shot as the server passes it on, a JSON object: its id, the seat that fired it and its
	/// velocity, with the seat of the player who watches it.
	/// </summary>
	public class BulletProperties
	{
		public string bulletId;
		public int sittingId;
		public float velocityX;
		public float velocityY;
		[JsonIgnore]
		public int mainActorSittingId;

		public BulletProperties(string data, int mainActorSittingId)
		{
			JsonConvert.PopulateObject(data, this);
			this.mainActorSittingId = mainActorSittingId;
		}
	}
}
