using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace ObroTor
{
	/// <summary>
	/// Pools the copies of the in-game prefabs: a copy given back is hidden and handed out again
	/// before a new one is made. Effects that nothing gives back (coins, nets, lightning) are lent
	/// for their play time and come back by themselves.
	/// </summary>
	public class ObjectPoolManager
	{
		public static readonly ObjectPoolManager Inst = new ObjectPoolManager();

		private const float CoinTime = 1.5f;
		private const float SnareTime = 0.5f;
		private const float BoomTime = 1f;
		private const float KillJackpotTime = 5f;

		private readonly Dictionary<GameObject, List<GameObject>> pools = new Dictionary<GameObject, List<GameObject>>();
		/// <summary>How many times each copy has been handed out, so that a late give-back of an earlier loan is ignored.</summary>
		private readonly Dictionary<GameObject, int> loans = new Dictionary<GameObject, int>(ReferenceEqualityComparer.Instance);

		/// <summary>
		/// Readies the pools of a new table: the copies left from the last are dropped.
		/// </summary>
		public void CreateObjectPoolInGame()
		{
			ClearAllPool(0);
		}

		private GameObject Get(GameObject prefab, GameObject parent, float lendTime = 0f)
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
			int loan;
			loans.TryGetValue(copy, out loan);
			loans[copy] = ++loan;
			if (lendTime > 0f) Singleton<InGameManager>.Instance.StartCoroutine(GiveBack(copy, loan, lendTime));
			return copy;
		}

		private IEnumerator GiveBack(GameObject copy, int loan, float time)
		{
			yield return new WaitForSeconds(time);
			int current;
			if (copy != null && loans.TryGetValue(copy, out current) && current == loan) copy.SetActive(false);
		}

		public GameObject GetScoreObject(GameObject parent)
		{
			return Get(PrefabManager.ScorePrefab, parent);
		}

		public GameObject GetBulletObject(GameObject parent)
		{
			return Get(PrefabManager.BulletObject, parent);
		}

		public GameObject GetCoinObject(GameObject parent)
		{
			return Get(PrefabManager.CoinPrefab, parent, CoinTime);
		}

		/// <summary>
		/// The net a bullet opens where it hits; the caller plays it.
		/// </summary>
		public GameObject GetSnareObject(GameObject parent)
		{
			return Get(PrefabManager.SnarePrefab, parent, SnareTime);
		}

		/// <summary>
		/// An explosion at the position, which gives itself back when it has played.
		/// </summary>
		public void GetBoomObject(GameObject prefab, GameObject parent, Vector3 position)
		{
			GameObject boom = Get(prefab, parent);
			boom.transform.position = position;
			BoomUI boomUI = boom.GetComponent<BoomUI>();
			boomUI.timeAnimation = BoomTime;
			boomUI.Show();
		}

		/// <summary>
		/// A piece of the electric fish's lightning, lent for the time it shows.
		/// </summary>
		public GameObject GetLightingObject(GameObject prefab, GameObject parent, float time)
		{
			return Get(prefab, parent, time);
		}

		/// <summary>
		/// The banner over the screen as a jackpot fish swims in.
		/// </summary>
		public void ShowStartJackpot(GameObject parent)
		{
			Get(PrefabManager.StartJackpotPrefab, parent).GetComponent<StartJackpotUI>().Show();
		}

		/// <summary>
		/// The jackpot win's effect over the screen, with the amount won.
		/// </summary>
		public void ShowEffectKillJackpot(GameObject parent, long reward)
		{
			GameObject effect = Get(PrefabManager.KillJackpotPrefab, parent, KillJackpotTime);
			MiniDragonUtils.FindChildByName<Text>(effect, "TxtMoney").text = AppUtils.formatMoney4(reward);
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
					loans.Remove(pool[i]);
					pool.RemoveAt(i);
				}
			}
		}
	}
}
