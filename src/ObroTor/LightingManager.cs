using UnityEngine;

namespace ObroTor
{
	/// <summary>
	/// The electric fish's lightning: from the shooter's seat to each fish it kills, each of which
	/// dies and pays out to the shooter.
	/// </summary>
	public class LightingManager : Singleton<LightingManager>
	{
		private BancaGameLogic bancaGameLogic;

		public void SetUp(BancaGameLogic bancaGameLogic)
		{
			this.bancaGameLogic = bancaGameLogic;
		}

		public void CreateLighting(int[] fishIds, int[] dieTypes, int actionType, int peerId, long currentRik)
		{
			Actor shooter = bancaGameLogic.actorCollection.GetActorByPlayerId(peerId);
			foreach (int fishId in fishIds)
			{
				Fish fish = bancaGameLogic.fishCollection.GetFishById(fishId);
				if (fish == null) continue;
				fish.SetFishDie();
				if (shooter != null && shooter.actorUI != null) fish.ShowCoin(shooter.actorUI.transform.position);
			}
		}

		/// <summary>
		/// Forgets the table the lightning belongs to.
		/// </summary>
		public void Dispose()
		{
			bancaGameLogic = null;
		}
	}
}
