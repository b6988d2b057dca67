namespace ObroTor
{
	/// <summary>
	/// The local player at the table; its balance is the player's in-game balance.
	/// </summary>
	public class MainActor : Actor
	{
		public MainActor(ActorProperties actorProperties, bool hasSeat) : base(actorProperties, actorProperties.sittingId, hasSeat)
		{
		}

		public override void SetInGameBalance(long money)
		{
			base.SetInGameBalance(money);
			ObroTorMainPlayerInfo.Instance.SetupMoney(money);
		}

		/// <summary>
		/// Drops the actions registered on the player's info changes.
		/// </summary>
		public void ClearEventMainActor()
		{
			ClearActionWhenChangeInfo();
		}
	}
}
