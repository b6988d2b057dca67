using UnityEngine;

namespace ObroTor
{
	/// <summary>
	/// A fish's object: it swims the fish's path (RoadProperties over PathStore's data) by the time
	/// it has lived, turned for the seat of the player who watches, and marks the fish left over
	/// once its path is done. Only a moving fish swims; a frozen or dying one stays where it is.
	/// </summary>
	public class FishUI : MonoBehaviour
	{
		/// <summary>Path coordinates are canvas units of a 1280 x 720 screen.</summary>
		private const float PathWidth = 1280f;
		private const float PathHeight = 720f;

		public FishProperties fishProperties;
		private RoadProperties road;
		private int mainSittingId;
		private float timeLived;

		public void Setup(FishProperties fishProperties, int mainSittingId)
		{
			this.fishProperties = fishProperties;
			this.mainSittingId = mainSittingId;
			timeLived = fishProperties.timeLived;
			if (Constant.instance.camWidth == 0) Constant.instance.InitConstant();
			road = new RoadProperties();
			road.Setup(gameObject, fishProperties.pathId, fishProperties.speed, fishProperties.radiusScale,
				new Vector2(Constant.instance.canvasWidth / PathWidth, Constant.instance.canvasHeight / PathHeight));
			Move();
		}

		private void Update()
		{
			if (fishProperties == null || road == null || fishProperties.currentFishStatus != FISH_STATUS.MOVE) return;
			timeLived += Time.deltaTime;
			Move();
		}

		private void Move()
		{
			if (timeLived >= road.totalDuration)
			{
				fishProperties.SetFishStatus(FISH_STATUS.REDUDANCY);
				return;
			}
			Vector2 position;
			float[] speedAnimation;
			road.UpdatePosByTime(Mathf.Max(0f, timeLived), fishProperties.pathId, fishProperties.radiusScale,
				AppUtils.BaseSpeedAnimationFish(fishProperties.fishType), out position, out speedAnimation);
			transform.localPosition = SlicePosition.GetPositionSliceBySittingId(mainSittingId, position);
		}
	}
}
