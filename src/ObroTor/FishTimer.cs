using UnityEngine;

namespace ObroTor
{
	/// <summary>
	/// Sits on the fish holder and, each frame, takes away the fish that are no longer on the
	/// table.
	/// </summary>
	public class FishTimer : MonoBehaviour
	{
		private FishCollection fishCollection;

		public void SetFishCollection(FishCollection fishCollection)
		{
			this.fishCollection = fishCollection;
		}

		public void ClearFishTimer()
		{
			fishCollection = null;
		}

		private void Update()
		{
			if (fishCollection != null) fishCollection.RemoveListFishRedundancy();
		}
	}
}
