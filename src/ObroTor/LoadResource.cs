using UnityEngine;

namespace ObroTor
{
	/// <summary>
	/// Loads the fishing game's assets from Resources: one asset by its path, or every asset of a
	/// folder, such as the sprites of a sheet or the sound clips.
	/// </summary>
	public class LoadResource
	{
		public static readonly LoadResource Instance = new LoadResource();

		public T Load<T>(string path) where T : Object
		{
			return Resources.Load<T>(path);
		}

		public Object[] LoadAll(string path)
		{
			return Resources.LoadAll(path);
		}

		public AudioClip[] LoadAllAssetsAtPath(string path)
		{
			return Resources.LoadAll<AudioClip>(path);
		}
	}
}
