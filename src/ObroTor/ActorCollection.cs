using System.Collections.Generic;
using System.Linq;

namespace ObroTor
{
	/// <summary>
	/// The players at the table, the local one among them; viewers have no seat.
	/// </summary>
	public class ActorCollection : List<Actor>
	{
		private readonly BancaGameLogic bancaGameLogic;

		public ActorCollection(BancaGameLogic bancaGameLogic)
		{
			this.bancaGameLogic = bancaGameLogic;
		}

		/// <summary>
		/// Seats another player; false, with no actor, when the player or the seat is already there.
		/// </summary>
		public bool CreateActor(ActorProperties actorProperties, out Actor actor)
		{
			if (GetActorByPlayerId(actorProperties.peerId) != null || GetActorBySittingId(actorProperties.sittingId) != null)
			{
				actor = null;
				return false;
			}
			actor = new Actor(actorProperties, bancaGameLogic.GetMainActorSittingId(), true);
			Add(actor);
			return true;
		}

		public MainActor CreateMainActor(ActorProperties actorProperties, bool isViewer)
		{
			actorProperties.isViewer = isViewer;
			var mainActor = new MainActor(actorProperties, !isViewer);
			Add(mainActor);
			return mainActor;
		}

		/// <summary>
		/// Seats every player of the list but the local one, turned for the local player's seat.
		/// </summary>
		public void CreateActorsByActorPropertieArrayWithOutActorId(ActorProperties[] actorPropertiesArray, ActorProperties mainActorProperties)
		{
			foreach (ActorProperties actorProperties in actorPropertiesArray)
			{
				if (actorProperties.peerId == mainActorProperties.peerId) continue;
				Add(new Actor(actorProperties, mainActorProperties.sittingId, true));
			}
		}

		public Actor GetActorByPlayerId(long peerId)
		{
			return this.FirstOrDefault(actor => actor.ActorProperties.peerId == peerId);
		}

		public Actor GetActorBySittingId(int sittingId)
		{
			return this.FirstOrDefault(actor => !actor.ActorProperties.isViewer && actor.ActorProperties.sittingId == sittingId);
		}

		public void RemoveActor(ActorProperties actorProperties)
		{
			Actor actor = GetActorByPlayerId(actorProperties.peerId);
			if (actor == null) return;
			actor.Remove();
			Remove(actor);
		}

		public void RemoveAllPlayer()
		{
			foreach (Actor actor in this) actor.Remove();
			Clear();
		}
	}
}
