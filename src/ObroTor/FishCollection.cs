using System.Collections.Generic;
using System.Linq;

namespace ObroTor
{
	/// <summary>
	/// The fish on the table. Type 1000 is the jackpot fish and 102 the double fish.
	/// </summary>
	public class FishCollection : List<Fish>
	{
		private const int JackpotFishType = 1000;
		private const int DoubleFishType = 102;
		private readonly BancaGameLogic bancaGameLogic;

		public FishCollection(BancaGameLogic bancaGameLogic)
		{
			this.bancaGameLogic = bancaGameLogic;
		}

		public Fish CreateFish(FishProperties fishProperties)
		{
			var fish = new Fish(fishProperties, bancaGameLogic);
			Add(fish);
			return fish;
		}

		public void CreateFishByFishPropertiesArray(FishProperties[] fishPropertiesArray)
		{
			foreach (FishProperties fishProperties in fishPropertiesArray) CreateFish(fishProperties);
		}

		public Fish GetFishById(int fishId)
		{
			return this.FirstOrDefault(fish => fish.fishProperties.fishId == fishId);
		}

		public Fish FindJackpotFish()
		{
			return this.FirstOrDefault(fish => fish.fishProperties.fishType == JackpotFishType);
		}

		public Fish FindDoubleFish()
		{
			return this.FirstOrDefault(fish => fish.fishProperties.fishType == DoubleFishType);
		}

		/// <summary>
		/// The fish dies on the table and leaves the collection.
		/// </summary>
		public void KillFish(int fishId)
		{
			Fish fish = GetFishById(fishId);
			if (fish == null) return;
			fish.SetFishDie();
			Remove(fish);
		}

		/// <summary>
		/// Takes the fish off the table at once.
		/// </summary>
		public void RemoveFishReduncy(int fishId)
		{
			Fish fish = GetFishById(fishId);
			if (fish == null) return;
			fish.Remove();
			Remove(fish);
		}

		/// <summary>
		/// Takes away the fish that are no longer on the table: dead, left over, or whose object is
		/// gone.
		/// </summary>
		public void RemoveListFishRedundancy()
		{
			foreach (Fish fish in this.Where(f => f.GetTransform() == null || f.fishProperties.currentFishStatus == FISH_STATUS.DEATH || f.fishProperties.currentFishStatus == FISH_STATUS.REDUDANCY).ToList())
			{
				fish.Remove();
				Remove(fish);
			}
		}

		public void ClearJackpot()
		{
			RemoveByType(JackpotFishType);
		}

		public void ClearDoubleFish()
		{
			RemoveByType(DoubleFishType);
		}

		private void RemoveByType(int fishType)
		{
			foreach (Fish fish in this.Where(f => f.fishProperties.fishType == fishType).ToList())
			{
				fish.Remove();
				Remove(fish);
			}
		}

		public void RemoveALlFish()
		{
			foreach (Fish fish in this) fish.Remove();
			Clear();
		}
	}
}
