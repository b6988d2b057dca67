/*
 * Each value is the same as its constant's name, and it must match the child's name in the prefab
 * exactly.
 */
namespace ObroTor
{
	/// <summary>
	/// Names of the children of a seat's info prefab.
	/// </summary>
	public static class AppConstants
	{
		/// <summary>
		/// If a child is renamed in the prefab, its string here changes too; the constant's name
		/// can stay as it is.
		/// </summary>
		public const string txtNameActor = "txtNameActor";
		public const string txtBalanceActor = "txtBalanceActor";
		public const string txtShotPrice = "txtShotPrice";
		public const string imgHighestScore = "imgHighestScore";
		public const string txtHighestScore = "txtHighestScore";
		public const string btnNextGun = "btnNextGun";
		public const string btnPrevGun = "btnPrevGun";
		public const string imgIconCursorTarget = "imgIconCursorTarget";
		public const string imgJackpot = "imgJackpot";
		public const string imgGD = "imgGD";
		public const string imgIconKillflyingFish = "imgIconKillflyingFish";
		public const string effectKillElectricFish = "effectKillElectricFish";
	}
}
