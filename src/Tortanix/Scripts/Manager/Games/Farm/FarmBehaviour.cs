/*
 * Base class for the farm game's scripts, giving each subclass the view, controller and model held
 * by the FarmManager singleton, which are looked up again on every access.
 */
namespace Tortanix.Scripts.Manager.Games.Farm
{
	using UnityEngine;
	using Tortanix.Scripts.Models.Games.Farm;

	public class FarmBehaviour : MonoBehaviour
	{
		public GameView View
		{
			get
			{
				return BSingleton<FarmManager>.Instance.View;
			}
		}

		public GameController Controller
		{
			get
			{
				return BSingleton<FarmManager>.Instance.Controller;
			}
		}

		public CoreData Model
		{
			get
			{
				return BSingleton<FarmManager>.Instance.Model;
			}
		}
	}
}
