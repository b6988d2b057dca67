/*
 * Plays the ObroTorMyTween on the same object at random intervals, picking a new delay after each
 * play.
 */
using UnityEngine;

namespace ObroTor
{
    public class PlayTweenByTime : MonoBehaviour
    {
        private ObroTorMyTween myTween;
        private float randomTime;
        private float currentTime;
        private int minTime = 5;
        private int maxTime = 10;

        // Use this for initialization
        void Awake()
        {
            // The tween component must be on this same object, or Update fails when it first
            // fires.
            myTween = GetComponent<ObroTorMyTween>();
            ResetRandomTime();
        }

        // Update is called once per frame
        void Update()
        {
            currentTime += Time.deltaTime;
            if (currentTime >= randomTime)
            {
                currentTime = 0;
                myTween.PlayTween(null);
                ResetRandomTime();
            }
        }

        void ResetRandomTime()
        {
            // The integer overload of Random.Range excludes the maximum, so delays are whole
            // seconds from 5 to 9.
            randomTime = Random.Range(minTime, maxTime);
        }
    }
}
