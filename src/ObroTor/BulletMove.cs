using UnityEngine;

namespace ObroTor
{
	/// <summary>
	/// Moves a bullet along its velocity, in world units a second, until it leaves the screen.
	/// </summary>
	public class BulletMove : MonoBehaviour
	{
		private Bullet bullet;
		private Vector3 velocity;

		public void SetUp(Bullet bullet)
		{
			this.bullet = bullet;
			velocity = new Vector3(bullet.bulletProperties.velocityX, bullet.bulletProperties.velocityY, 0f);
		}

		private void Update()
		{
			if (bullet == null || bullet.bancaGameLogic == null) return;
			transform.position += velocity * Time.deltaTime;
			if (Constant.instance.camWidth == 0) Constant.instance.InitConstant();
			float halfWidth = Constant.instance.camWidth / 2f;
			float halfHeight = halfWidth * Screen.height / Screen.width;
			if (Mathf.Abs(transform.position.x) > halfWidth || Mathf.Abs(transform.position.y) > halfHeight)
			{
				Bullet gone = bullet;
				bullet = null;
				gone.RemoveBullet();
			}
		}
	}
}
