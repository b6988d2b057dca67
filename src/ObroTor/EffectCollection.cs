using System.Collections.Generic;
using Holoville.HOTween;

namespace ObroTor
{
	/// <summary>
	/// The effects under way, in the order they started.
	/// </summary>
	public class EffectCollection : List<EffectData>
	{
		public void AddEffect(EffectData effectData)
		{
			Add(effectData);
		}

		public void RemoveEffect(int index)
		{
			RemoveAt(index);
		}

		/// <summary>
		/// Stops the tweens of every effect's object and forgets the effects.
		/// </summary>
		public void ClearAllEffect()
		{
			foreach (EffectData effect in this)
			{
				if (effect.gameObject != null) HOTween.Kill(effect.gameObject.transform);
			}
			Clear();
		}
	}
}
