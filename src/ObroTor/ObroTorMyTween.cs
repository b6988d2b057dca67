using System.Collections;
using UnityEngine;
using UnityEngine.Events;

namespace ObroTor
{
	/// <summary>
	/// A tween set up on the prefab and played by name: it moves one property of the transform
	/// from one value to another over a duration, then calls back. A popup plays the ones named
	/// "Show" and "Hide".
	/// </summary>
	public class ObroTorMyTween : MonoBehaviour
	{
		public string nickName;
		public TWEEN_TYPE tweenType = TWEEN_TYPE.localScale;
		public Vector3 from = Vector3.zero;
		public Vector3 to = Vector3.one;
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
			Set(from);
			while (elapsed < duration)
			{
				yield return null;
				elapsed += Time.deltaTime;
				Set(Vector3.Lerp(from, to, Mathf.Clamp01(elapsed / duration)));
			}
			playing = null;
			if (callBack != null) callBack();
		}

		private void Set(Vector3 value)
		{
			switch (tweenType)
			{
				case TWEEN_TYPE.localPosition: transform.localPosition = value; break;
				case TWEEN_TYPE.position: transform.position = value; break;
				case TWEEN_TYPE.localScale: transform.localScale = value; break;
				case TWEEN_TYPE.rotation: transform.localEulerAngles = value; break;
			}
		}
	}
}
