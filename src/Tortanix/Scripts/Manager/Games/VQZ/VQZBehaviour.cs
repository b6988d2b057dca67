namespace Tortanix.Scripts.Manager.Games.VQZ
{
	using UnityEngine;

	/// <summary>
	/// Shortcuts to the VQZManager singleton's manager, view, controller and model; each access
	/// goes through the singleton instance.
	/// </summary>
	public class VQZBehaviour : MonoBehaviour
	{
		public VQZManager Manager
		{
			get { return BSingleton<VQZManager>.Instance; }
		}

		public GameView View
		{
			get { return BSingleton<VQZManager>.Instance.View; }
		}

		public GameController Controller
		{
			get { return BSingleton<VQZManager>.Instance.Controller; }
		}

		public CoreData Model
		{
			get { return BSingleton<VQZManager>.Instance.Model; }
		}
	}
}
