/*
 * Animates a coin Image by stepping through a 13-frame sprite set every 0.1 s once Init has run.
 * ClearCoinUI stops the animation and drops the references.
 */
namespace ObroTor {
	using UnityEngine;
	using UnityEngine.UI;

	public class CoinUI : MonoBehaviour {
		private float TIME_STRIDE = 0.1f;
		private Sprite[] spriteCoinList;
		private Image coinImage;
		private bool isBegin;
		private float timeDelay;
		private int spriteIndex;
		private int SpriteMaxIndex;

		public void Init(bool isType) {
			LoadCoinSprite(isType);
			GetImageCoin();
			isBegin = true;
			spriteIndex = 0;
		}

		/// <summary>
		/// Loads the coin sprites.
		/// </summary>
		void LoadCoinSprite(bool isType) {
			if (!isType) {
				spriteCoinList = new Sprite[13];
				spriteCoinList = PrefabManager.CoinSprite();
			}
			else {
				spriteCoinList = new Sprite[13];
				spriteCoinList = PrefabManager.SilverSprite();
			}
			// Frames are indexed 0 to 12, so each sprite set must hold at least 13 sprites.
			SpriteMaxIndex = 13;
		}

		void GetImageCoin() {
			coinImage = this.gameObject.GetComponent<Image>();
			coinImage.sprite = spriteCoinList[0];
		}

		void Update() {
			if (isBegin) {
				timeDelay += Time.deltaTime;
				if (timeDelay >= TIME_STRIDE) {
					timeDelay = 0;
					spriteIndex++;
					// Wraps back to the first frame after the last one, giving a loop of 1.3 s.
					if (spriteIndex == SpriteMaxIndex) {
						spriteIndex = 0;
					}
					coinImage.sprite = spriteCoinList[spriteIndex];
				}
			}
		}

		public void ClearCoinUI() {
			spriteCoinList = null;
			coinImage = null;
			isBegin = false;
		}
	}
}
