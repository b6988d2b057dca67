using UnityEngine;

namespace ObroTor
{
	/// <summary>
	/// Gives a pooled object back to ObjectPoolManager's pool.
	/// </summary>
	public static class ObjectPool
	{
		public static void Recycle<T>(T component) where T : Component
		{
			ObjectPoolManager.Inst.RemoveEffect(component.gameObject);
		}
	}
}
