using UnityEngine;

namespace ObroTor
{
	/// <summary>
	/// Moves a bullet along its velocity, in canvas units a second, turned for the seat of the
	/// player who watches; it bounces off the screen's edges and goes at the fifth. A bullet that
	/// follows a fish turns towards it while the fish is alive.
	/// </summary>
	public class BulletMove : MonoBehaviour
	{
		private const int MaxBounces = 4;
		private Bullet bullet;
		private Vector3 velocity;
		private int bounces;

		public void SetUp(Bullet bullet)
		{
			this.bullet = bullet;
			bounces = 0;
			BulletProperties properties = bullet.bulletProperties;
			Vector2 view = SlicePosition.GetPositionSliceBySittingId(properties.mainActorSittingId, new Vector2(properties.velocityX, properties.velocityY));
			velocity = new Vector3(view.x, view.y, 0f);
		}

		private void Update()
		{
			if (bullet == null || bullet.bancaGameLogic == null) return;
			FollowTarget();
			transform.position += velocity * Time.deltaTime;
			if (Constant.instance.camWidth == 0) Constant.instance.InitConstant();
			float halfWidth = Constant.instance.canvasWidth / 2f, halfHeight = Constant.instance.canvasHeight / 2f;
			Vector3 position = transform.position;
			if (Mathf.Abs(position.x) > halfWidth || Mathf.Abs(position.y) > halfHeight)
			{
				if (++bounces > MaxBounces)
				{
					Bullet gone = bullet;
					bullet = null;
					gone.RemoveBullet();
					return;
				}
				if (Mathf.Abs(position.x) > halfWidth) velocity.x = -velocity.x;
				if (Mathf.Abs(position.y) > halfHeight) velocity.y = -velocity.y;
				transform.position = new Vector3(Mathf.Clamp(position.x, -halfWidth, halfWidth), Mathf.Clamp(position.y, -halfHeight, halfHeight), position.z);
			}
		}

		private void FollowTarget()
		{
			if (bullet.bulletProperties.targetFishId == 0) return;
			Fish fish = bullet.FindFishByIdFromBullet(bullet.bulletProperties.targetFishId);
			if (fish == null || fish.GetTransform() == null || fish.fishProperties.currentFishStatus != FISH_STATUS.MOVE) return;
			Vector3 toFish = fish.GetTransform().position - transform.position;
			if (toFish.sqrMagnitude > 0f) velocity = toFish.normalized * velocity.magnitude;
		}
	}
}
