/*
 * Pooled snare effect. Init resets the scale to one, places the object at a world position and
 * plays the animator state chosen by the snare id. DestroySnare clears the cached animator and
 * hands the object back to the pool.
 */
namespace ObroTor
{
	using ObroTor;
	public class SnareUI : UnityEngine.MonoBehaviour
	{
		private UnityEngine.Animator animator;
		public void Init(UnityEngine.Vector3 pos, int snareId)
		{
			base.transform.localScale = UnityEngine.Vector3.one;
			base.GetComponent<UnityEngine.RectTransform>().position = pos;
			this.PlayAnimation(snareId);
		}
		private void PlayAnimation(int snareId)
		{
			// Fetched lazily, and cleared in DestroySnare, so a reused object fetches its animator
			// again.
			if (this.animator == null)
			{
				this.animator = base.GetComponent<UnityEngine.Animator>();
			}
			// Id 1 is compared with a config constant while 2 to 9 use literals; any other id
			// plays nothing and leaves the current state.
			if (snareId == CONFIG.GUN_ID_1)
			{
				this.animator.Play(StringDecryptor.Decrypt(611303899));
				return;
			}
			if (snareId == 2)
			{
				this.animator.Play(StringDecryptor.Decrypt(611303876));
				return;
			}
			if (snareId == 3)
			{
				this.animator.Play(StringDecryptor.Decrypt(611303984));
				return;
			}
			if (snareId == 4)
			{
				this.animator.Play(StringDecryptor.Decrypt(611303964));
				return;
			}
			if (snareId == 5)
			{
				this.animator.Play(StringDecryptor.Decrypt(611303944));
				return;
			}
			if (snareId == 6)
			{
				this.animator.Play(StringDecryptor.Decrypt(611304052));
				return;
			}
			if (snareId == 7)
			{
				this.animator.Play(StringDecryptor.Decrypt(611304032));
				return;
			}
			if (snareId == 8)
			{
				this.animator.Play(StringDecryptor.Decrypt(611304012));
				return;
			}
			if (snareId == 9)
			{
				this.animator.Play(StringDecryptor.Decrypt(611304120));
			}
		}
		public void DestroySnare()
		{
			this.animator = null;
			ObjectPoolManager.Inst.RemoveEffect(base.gameObject);
		}
	}
}
