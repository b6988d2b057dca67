/*
 * Blinks an image, then returns it to the pool. Show starts the effect. Update counts whole
 * seconds in blinkCount, moves alpha toward 0.3 on even counts and toward 1 on odd ones, and
 * clamps it. The step is scaled by the time spent in the current second, so each fade speeds up as
 * the second goes on.
 */
namespace ObroTor
{
	public class StartJackpotUI : UnityEngine.MonoBehaviour
	{
		private float timer;
		private int blinkCount;
		private bool isShowing;
		private float maxAlpha = 1f;
		private float minAlpha = 0.3f;
		private float alpha;
		private UnityEngine.UI.Image image;
		public void Show()
		{
			this.image = base.gameObject.GetComponent<UnityEngine.UI.Image>();
			this.image.color = new UnityEngine.Color(255f, 255f, 255f, 255f);
			this.timer = 0f;
			this.blinkCount = 0;
			this.isShowing = true;
		}
		private void Update()
		{
			if (this.isShowing)
			{
				this.timer += UnityEngine.Time.deltaTime;
				// This check runs before the frame's count update, so removal happens on the frame
				// after the seventh second passes, and the rest of that frame still runs.
				if (this.blinkCount >= 7)
				{
					ObjectPoolManager.Inst.RemoveEffect(base.gameObject);
					this.isShowing = false;
				}
				if (this.timer >= 1f)
				{
					this.blinkCount++;
					this.timer = 0f;
				}
				if (this.blinkCount % 2 == 0)
				{
					this.alpha -= UnityEngine.Time.deltaTime / (this.maxAlpha - this.minAlpha) * this.timer;
					if (this.alpha < this.minAlpha)
					{
						this.alpha = this.minAlpha;
					}
				}
				else
				{
					this.alpha += UnityEngine.Time.deltaTime / (this.maxAlpha - this.minAlpha) * this.timer;
					if (this.alpha > this.maxAlpha)
					{
						this.alpha = this.maxAlpha;
					}
				}
				this.image.color = new UnityEngine.Color(255f, 255f, 255f, this.alpha);
			}
		}
	}
}
