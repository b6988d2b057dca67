using UnityEngine;

namespace ObroTor
{
	/// <summary>
	/// The player's touches on the table: whether they count (not under a popup), auto fire, and
	/// the fish that the auto-aim item follows.
	/// </summary>
	public class TouchManager : MonoBehaviour
	{
		private static TouchManager _instance;
		private bool isActive = true;
		private bool isAuto;
		private bool isAutoTarget;
		private GameObject fishTarget;

		public static TouchManager instance
		{
			get
			{
				if (_instance == null) _instance = new GameObject("TouchManager").AddComponent<TouchManager>();
				return _instance;
			}
		}

		public void SetActive(bool active)
		{
			isActive = active;
		}

		public void ChangeAuto(bool auto)
		{
			isAuto = auto;
		}

		public void ChangeAutoTarget(bool autoTarget)
		{
			isAutoTarget = autoTarget;
		}

		public GameObject GetFishTarget()
		{
			return fishTarget;
		}

		public void ClearFishTarget()
		{
			fishTarget = null;
		}
	}
}
