/*
 * Each frame, subtracts the frame time from the duration of each effect in the collection given to
 * SetUp, going from the last index down. It removes the first one found at zero or below, at most
 * one per frame.
 */
using UnityEngine;

namespace ObroTor
{
    public class TweenTime : MonoBehaviour
    {
        private EffectCollection _effectCollection;
        public void SetUp(TweenManager tweenManager, EffectCollection effectCollection)
        {
            _effectCollection = effectCollection;
        }

        private void Update()
        {
            for (int i = _effectCollection.Count - 1; i >= 0; i--)
            {
                _effectCollection[i].duration -= Time.deltaTime;
                if (_effectCollection[i].duration <= 0)
                {
                    _effectCollection.RemoveEffect(i);
                    return;
                }
            }
        }
    }
}
