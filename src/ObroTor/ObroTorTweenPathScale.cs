using System.Collections;
using UnityEngine;
using UnityEngine.Events;

namespace ObroTor
{
	/// <summary>
	/// A gun's recoil: its image swells along a scale path (one, then up to peak, then back to one)
	/// over a short time, then calls back.
	/// </summary>
	public class ObroTorTweenPathScale : MonoBehaviour
	{
		public Vector3 peak = new Vector3(1.1f, 0.9f, 1f);
		public float duration = 0.1f;

		private Coroutine playing;

		/// <summary>
		/// Plays from the start again, even when a play is under way; callBack runs at the end.
		/// </summary>
		public void PlayTween(UnityAction callBack)
		{
			if (playing != null) StopCoroutine(playing);
			playing = StartCoroutine(Play(callBack));
		}

		private IEnumerator Play(UnityAction callBack)
		{
			float elapsed = 0f;
			while (elapsed < duration)
			{
				yield return null;
				elapsed += Time.deltaTime;
				float t = Mathf.Clamp01(elapsed / duration);
				transform.localScale = t < 0.5f ? Vector3.Lerp(Vector3.one, peak, t * 2f) : Vector3.Lerp(peak, Vector3.one, t * 2f - 1f);
			}
			playing = null;
			if (callBack != null) callBack();
		}
	}
}
