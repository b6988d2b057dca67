using UnityEngine;

namespace ObroTor
{
	/// <summary>
	/// A bullet's object; it starts at the gun of the player who fired it.
	/// </summary>
	public class BulletUI : MonoBehaviour
	{
		public Bullet bullet;

		public void Setup(Bullet bullet)
		{
			this.bullet = bullet;
			if (bullet.actor != null && bullet.actor.gunUI != null)
			{
				transform.position = bullet.actor.gunUI.transform.position;
			}
			else if (bullet.actor != null && bullet.actor.actorUI != null)
			{
				transform.position = bullet.actor.actorUI.transform.position;
			}
		}
	}
}
