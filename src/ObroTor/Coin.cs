/*
 * Spawns pooled coin objects under the in-game bullet container and moves them toward a target
 * with TweenManager. The four-argument constructor lays countCoin coins in a row, bounces each in
 * place, then sends it to the target. The two-argument constructor bursts 30 coins to random
 * nearby points before they fly in.
 */
namespace ObroTor {
	using UnityEngine;

	public class Coin {
		public Coin(Vector3 center, Vector3 targetPosition, int countCoin, int resourceId) {
			for (int i = 0; i < countCoin; i++) {
				// Coins sit 0.3 units apart on x and start 0.05 s apart, so coin 3 starts 0.9 to
				// the right after 0.15 s.
				CreateCoin(center + new Vector3(0.3f, 0f, 0f) * i, targetPosition, 0.05f * i, resourceId);
			}
		}

		public Coin(Vector3 center, Vector3 targetPosition) {
			for (int i = 0; i < 30; i++) {
				// Integer Random.Range gives offsets of -2 to 1 on each axis.
				Vector3 targetRandom = new Vector3(UnityEngine.Random.Range(-2, 2) + center.x,
				                                   UnityEngine.Random.Range(-2, 2) + center.y, center.z);
				CreateCoin(center, targetRandom, targetPosition, 0.08f * i);			
			}
		}

		void CreateCoin(Vector3 starrtPoint, Vector3 targetPoint, float timeDelay, int resourceId) {
			GameObject coin = ObjectPoolManager.Inst.GetCoinObject(Singleton<InGameManager>.Instance.BulletContainerObject);
			// resourceId 1 selects the CoinSprite set through Init(false). Any other id selects
			// the SilverSprite set.
			if (resourceId != 1) {
				coin.GetComponent<CoinUI>().Init(true);
			} else {
				coin.GetComponent<CoinUI>().Init(false);
			}
			coin.transform.localScale = Vector3.one;
			coin.transform.position = starrtPoint;
			TweenManager.Instance.PlayTween(coin.transform, TWEEN_TYPE.position, starrtPoint, new Vector3(starrtPoint.x, starrtPoint.y + 0.5f, starrtPoint.z), 0.2f, timeDelay, TWEEN_LOOP.Restart, 4, false);
			// This tween reads the position at call time, which is the start point set above, and
			// begins after 0.7 s plus the stagger.
			TweenManager.Instance.PlayTween(coin.transform, TWEEN_TYPE.position, coin.transform.position, targetPoint, 0.3f, 0.7f + timeDelay, true);
		}

		void CreateCoin(Vector3 starrtPoint, Vector3 midPoint, Vector3 targetPoint, float timeDelay) {
			GameObject coin = ObjectPoolManager.Inst.GetCoinObject(Singleton<InGameManager>.Instance.BulletContainerObject);
			coin.GetComponent<CoinUI>().Init(false);
			coin.transform.localScale = Vector3.one;
			coin.transform.position = starrtPoint;
			TweenManager.Instance.PlayTween(coin.transform, TWEEN_TYPE.position, starrtPoint, midPoint, 0.5f, timeDelay, false);
			TweenManager.Instance.PlayTween(coin.transform, TWEEN_TYPE.position, coin.transform.position, targetPoint, 0.4f, 0.5f + timeDelay, true);
		}
	}
}
