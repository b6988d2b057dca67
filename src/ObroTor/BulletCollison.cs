using UnityEngine;

namespace ObroTor
{
	/// <summary>
	/// The bullet that this collider belongs to.
	/// </summary>
	public class BulletCollison : MonoBehaviour
	{
		public Bullet bullet;

		public void Setup(Bullet bullet)
		{
			this.bullet = bullet;
		}
	}
}
