namespace ObroTor
{
	/// <summary>
	/// The game data that the server gives at the start: language, limits, switches of the
	/// features, speeds, and the tables of the guns and the fish.
	/// </summary>
	public class Fishing2GameData
	{
		public ELanguage Language { get; set; }
		public ClientGameConfig ClientGameConfig { get; set; }
		public GameFeatureClient GameFeature { get; set; }
		public GameParameterClient GameParameter { get; set; }
		/// <summary>The price of one shot of each of the nine guns.</summary>
		public long[] ListGunMoney { get; set; }
		/// <summary>The share of each gun's shot that goes to the jackpot, in thousandths of a percent.</summary>
		public int[] JackpotTakeRatePerGun { get; set; }
		/// <summary>The reward of each kind of fish, as a multiple of the shot.</summary>
		public int[] FishMultiMoney { get; set; }
		/// <summary>The fish routes (a PathConfig as JSON), which PathStore reads.</summary>
		public string FishPath { get; set; }
		/// <summary>The auto-aim item: its first value is the length of one turn, in seconds.</summary>
		public int[] TargetObjectItemInfo { get; set; }
	}
}
