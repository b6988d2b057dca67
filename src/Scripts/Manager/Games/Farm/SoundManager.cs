/*
 * Plays the Farm effect sounds by finding an AudioSource by child name under the "Sound" object.
 * Sound loads that object through FarmManager on first use and keeps it in _soundObject.
 */
using UnityEngine;

namespace Tortanix.Scripts.Manager.Games.Farm
{
    /// <summary>
    /// The Farm game's effect sounds, each an AudioSource under the game's "Sound" object.
    /// </summary>
    public class SoundManager : BSingleton<SoundManager>
    {
        private GameObject _soundObject;

        private AudioSource Sound(string name)
        {
            // Unity's null check is also true once the object is destroyed, so a destroyed object
            // is loaded again here.
            if (_soundObject == null)
            {
                FarmManager.Instance.LoadGameObject("Sound", out _soundObject);
            }
            // If no child has this name, Find gives null and the GetComponent call throws.
            return _soundObject.transform.Find(name).GetComponent<AudioSource>();
        }

        public void PlaySoundBigwin()
        {
            Sound("Bigwin").Play();
        }

        public void PlaySoundSuperwin()
        {
            Sound("Superwin").Play();
        }

        public void PlaySoundJackpot()
        {
            Sound("Jackpot").Play();
        }

        public void PlaySoundX2Win()
        {
            Sound("X2Win").Play();
        }

        public void PlaySoundX2Lose()
        {
            Sound("X2Lose").Play();
        }
    }
}
