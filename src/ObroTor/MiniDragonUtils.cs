using UnityEngine;

namespace ObroTor
{
	/// <summary>
	/// Object helpers of the fishing game: child lookup by name, prefab copies and empty holders.
	/// </summary>
	public static class MiniDragonUtils
	{
		/// <summary>
		/// The T on the descendant with the name (or the child at the path), as Utils finds it.
		/// </summary>
		public static T FindChildByName<T>(this GameObject root, string name) where T : Component
		{
			return Utils.FindChildByName<T>(root.transform, name);
		}

		/// <summary>
		/// A copy of the prefab under parent, named as the prefab, at the parent's origin.
		/// </summary>
		public static GameObject createGO(GameObject prefab, GameObject parent)
		{
			GameObject go = Object.Instantiate(prefab, parent.transform);
			go.name = prefab.name;
			go.transform.localPosition = Vector3.zero;
			go.transform.localScale = Vector3.one;
			return go;
		}

		/// <summary>
		/// An empty object under parent, at its origin.
		/// </summary>
		public static GameObject CreateGameObjectNonPrefab(GameObject parent)
		{
			var go = new GameObject("GameObject");
			go.transform.SetParent(parent.transform, false);
			go.transform.localPosition = Vector3.zero;
			go.transform.localScale = Vector3.one;
			return go;
		}
	}
}
