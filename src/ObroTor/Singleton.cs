/*
 * Lazy global accessor: returns the cached instance if there is one, else finds one in the scene,
 * else creates a new GameObject named from the type and adds T to it.
 */
using System;
namespace ObroTor
{
	public class Singleton<T> : UnityEngine.MonoBehaviour where T : UnityEngine.MonoBehaviour
	{
		private static T instance;
		public static T Instance
		{
			get
			{
				if (Singleton<T>.instance == null)
				{
					Singleton<T>.instance = (T)(object)UnityEngine.Object.FindObjectOfType(typeof(T));
					if (Singleton<T>.instance == null)
					{
						Singleton<T>.instance = new UnityEngine.GameObject(StringDecryptor.Decrypt(611303928) + typeof(T).ToString() + StringDecryptor.Decrypt(611303907)).AddComponent<T>();
					}
				}
				return Singleton<T>.instance;
			}
		}
	}
}
