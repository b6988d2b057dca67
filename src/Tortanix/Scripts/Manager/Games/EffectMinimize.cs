using System.Collections;
using UnityEngine;

namespace Tortanix.Scripts.Manager.Games
{
    /// <summary>
    /// Marks shown over a slot game (Cowboy, VQZ, Farm) while it sits minimized in a side slot, so
    /// the player sees that a bonus round or free spins have started there. Each mark shows for a
    /// few seconds.
    /// </summary>
    public class EffectMinimize : MonoBehaviour
    {
        public const float ShowTime = 3f;

        private GameObject _bonus;
        private GameObject _freeSpin;

        public void Init()
        {
            _bonus = transform.Find("Bonus").gameObject;
            _freeSpin = transform.Find("FreeSpin").gameObject;
            _bonus.SetActive(false);
            _freeSpin.SetActive(false);
        }

        public void EffectBonus()
        {
            StartCoroutine(IeShow(_bonus));
        }

        public void EffectFreeSpin()
        {
            StartCoroutine(IeShow(_freeSpin));
        }

        private IEnumerator IeShow(GameObject effect)
        {
            effect.SetActive(true);
            yield return new WaitForSeconds(ShowTime);
            effect.SetActive(false);
        }
    }
}
