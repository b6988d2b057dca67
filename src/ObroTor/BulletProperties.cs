using Newtonsoft.Json;

namespace ObroTor
{
	/// <summary>
	/// A shot as the server passes it on, a JSON object: its id, the seat that fired it, its
	/// velocity in canvas units a second as the table stands for seat 1, and the fish it follows
	/// (0 for none), with the seat of the player who watches it.
	/// </summary>
	public class BulletProperties
	{
		public string bulletId;
		public int sittingId;
		public float velocityX;
		public float velocityY;
		public int targetFishId;
		[JsonIgnore]
		public int mainActorSittingId;

		public BulletProperties(string data, int mainActorSittingId)
		{
			JsonConvert.PopulateObject(data, this);
			this.mainActorSittingId = mainActorSittingId;
		}
	}
}
