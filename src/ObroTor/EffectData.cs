using UnityEngine;

namespace ObroTor
{
	/// <summary>
	/// One effect started through TweenManager: its object, its timing, and the lifetime left,
	/// which TweenTime counts down.
	/// </summary>
	public class EffectData
	{
		public GameObject gameObject;
		public float time;
		public float delay;
		public float duration;
		public TWEEN_LOOP tweenLoop;
		public int loopTime;

		public EffectData(GameObject gameObject, float time, float delay, float duration, TWEEN_LOOP tweenLoop, int loopTime)
		{
			this.gameObject = gameObject;
			this.time = time;
			this.delay = delay;
			this.duration = duration;
			this.tweenLoop = tweenLoop;
			this.loopTime = loopTime;
		}
	}
}
