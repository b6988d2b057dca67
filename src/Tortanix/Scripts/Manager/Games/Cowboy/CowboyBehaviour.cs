namespace Tortanix.Scripts.Manager.Games.Cowboy
{
	using UnityEngine;

	/// <summary>
	/// Shortcuts to the CowboyManager singleton's manager, view, controller and model; each access
	/// goes through the singleton instance.
	/// </summary>
	public class CowboyBehaviour : MonoBehaviour
	{
		public CowboyManager Manager
		{
			get
			{
				return BSingleton<CowboyManager>.Instance;
			}
		}

		public GameView View
		{
			get
			{
				return BSingleton<CowboyManager>.Instance.View;
			}
		}

		public GameController Controller
		{
			get
			{
				return BSingleton<CowboyManager>.Instance.Controller;
			}
		}

		public CoreData Model
		{
			get
			{
				return BSingleton<CowboyManager>.Instance.Model;
			}
		}
	}
}
