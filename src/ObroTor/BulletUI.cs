using UnityEngine;

namespace ObroTor
{
	/// <summary>
	/// A bullet's object; it starts at the seat of the player who fired it.
	/// </summary>
	public class BulletUI : MonoBehaviour
	{
		public Bullet bullet;

		public void Setup(Bullet bullet)
		{
			this.bullet = bullet;
			if (bullet.actor != null && bullet.actor.actorUI != null)
			{
				transform.position = bullet.actor.actorUI.transform.position;
			}
		}
	}
}
