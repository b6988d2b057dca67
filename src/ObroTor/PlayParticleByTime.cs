/*
 * Replays every child particle system every 15 seconds of scaled time.
 */
using UnityEngine;

namespace ObroTor
{
    public class PlayParticleByTime : MonoBehaviour
    {
        private ParticleSystem[] listParticle;

        private float maxTime = 15;
        private float curTime;

        // Use this for initialization
        void Awake()
        {
            // Collected once, so particle systems added as children later are not replayed.
            listParticle = GetComponentsInChildren<ParticleSystem>();
        }

        // Update is called once per frame
        void Update()
        {
            curTime += Time.deltaTime;
            if (curTime >= maxTime)
            {
                // The timer resets to zero, so any overshoot past 15 seconds is dropped.
                curTime = 0;

                for(int f = 0; f < listParticle.Length; f++)
                {
                    listParticle[f].Play();
                }
            }
        }
    }
}
