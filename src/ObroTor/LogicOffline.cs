namespace ObroTor
{
	/// <summary>
	/// The offline demo's logic: the table it plays, and the gun changes it answers itself.
	/// </summary>
	public class LogicOffline
	{
		public static readonly LogicOffline Instance = new LogicOffline();

		public BancaGameLogic bancaGameLogic;

		public void ListenChangeGun(int gunId, int sittingId)
		{
			Actor actor = bancaGameLogic.actorCollection.GetActorBySittingId(sittingId);
			if (actor != null) actor.ChangeGun(gunId);
		}
	}
}
