/*
 * Returns a pooled effect object to the pool timeAnimation seconds after Show resets its timer.
 */
using UnityEngine;

namespace ObroTor
{
    public class BoomUI : MonoBehaviour
    {
        float currentTime;
        public float timeAnimation;

        public void Show()
        {
            currentTime = 0;
        }

        void Update()
        {
            // Counts from the last Show; with timeAnimation 1.5, the effect is removed on the
            // first frame at or past 1.5 s.
            currentTime += Time.deltaTime;
            if (currentTime >= timeAnimation)
            {
                Recycle();
            }
        }

        void Recycle()
        {
            ObjectPoolManager.Inst.RemoveEffect(gameObject);
        }
    }
}
