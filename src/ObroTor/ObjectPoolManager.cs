using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace ObroTor
{
	/// <summary>
	/// Pools the copies of the in-game prefabs: a copy given back is hidden and handed out again
	/// before a new one is made.
	/// </summary>
	public class ObjectPoolManager
	{
		public static readonly ObjectPoolManager Inst = new ObjectPoolManager();

		private readonly Dictionary<GameObject, List<GameObject>> pools = new Dictionary<GameObject, List<GameObject>>();

		/// <summary>
		/// Readies the pools of a new table: the copies left from the last are dropped.
		/// </summary>
		public void CreateObjectPoolInGame()
		{
			ClearAllPool(0);
		}

		private GameObject Get(GameObject prefab, GameObject parent)
		{
			List<GameObject> pool;
			if (!pools.TryGetValue(prefab, out pool))
			{
				pool = new List<GameObject>();
				pools[prefab] = pool;
			}
			pool.RemoveAll(go => go == null);
			GameObject copy = pool.FirstOrDefault(go => !go.activeSelf);
			if (copy == null)
			{
				copy = MiniDragonUtils.createGO(prefab, parent);
				pool.Add(copy);
			}
			else
			{
				copy.transform.SetParent(parent.transform, false);
				copy.SetActive(true);
			}
			return copy;
		}

		public GameObject GetScoreObject(GameObject parent)
		{
			return Get(PrefabManager.ScorePrefab, parent);
		}

		public GameObject GetBulletObject(GameObject parent)
		{
			return Get(PrefabManager.BulletObject, parent);
		}

		/// <summary>
		/// The jackpot win's effect over the screen, with the amount won.
		/// </summary>
		public void ShowEffectKillJackpot(GameObject parent, long reward)
		{
			GameObject effect = Get(PrefabManager.KillJackpotPrefab, parent);
			MiniDragonUtils.FindChildByName<UnityEngine.UI.Text>(effect, "TxtMoney").text = AppUtils.formatMoney4(reward);
		}

		public void RemoveEffect(GameObject copy)
		{
			copy.SetActive(false);
		}

		public void RemoveBullet(GameObject copy)
		{
			copy.SetActive(false);
		}

		public void RemoveAllByType(GameObject prefab)
		{
			List<GameObject> pool;
			if (!pools.TryGetValue(prefab, out pool)) return;
			foreach (GameObject copy in pool)
			{
				if (copy != null) copy.SetActive(false);
			}
		}

		public void RemoveAllEffect()
		{
			foreach (GameObject prefab in pools.Keys.ToList()) RemoveAllByType(prefab);
		}

		/// <summary>
		/// Gives back the copies still out under a hidden parent, which a change of screen left in
		/// the middle of their effect.
		/// </summary>
		public void ClearIsChangeTab()
		{
			foreach (List<GameObject> pool in pools.Values)
			{
				foreach (GameObject copy in pool)
				{
					if (copy != null && copy.activeSelf && !copy.activeInHierarchy) copy.SetActive(false);
				}
			}
		}

		/// <summary>
		/// Destroys the copies of each pool past the first keep of them.
		/// </summary>
		public void ClearAllPool(int keep)
		{
			foreach (List<GameObject> pool in pools.Values)
			{
				for (int i = pool.Count - 1; i >= keep; i--)
				{
					if (pool[i] != null) Object.Destroy(pool[i]);
					pool.RemoveAt(i);
				}
			}
		}
	}
}
