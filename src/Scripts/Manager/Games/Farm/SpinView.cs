using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Tortanix.Scripts.Manager.Games.Farm
{
    /// <summary>
    /// The five reels of three rows. A spin turns for at least SpinTime and until the symbols have
    /// come; then the 15 cells (row by row) show them and OnSpinDone is raised.
    /// </summary>
    public class SpinView : FarmBehaviour
    {
        public const float SpinTime = 1f;

        /// <summary>
        /// The sprite of each symbol, symbol 1 first.
        /// </summary>
        public List<Sprite> ListSprite = new List<Sprite>();

        public delegate void EventSpinDone();
        public static event EventSpinDone OnSpinDone;

        private readonly List<Image> _cells = new List<Image>();
        private List<int> _slots;
        private Coroutine _spin;

        private void Awake()
        {
            for (int i = 1; i <= 15; i++)
            {
                _cells.Add(transform.Find("Items/Item" + i).GetComponent<Image>());
            }
        }

        private void OnEnable()
        {
            GameController.OnStartSpin += StartSpin;
        }

        private void OnDisable()
        {
            GameController.OnStartSpin -= StartSpin;
        }

        public void StartSpin()
        {
            _slots = null;
            if (_spin != null)
            {
                StopCoroutine(_spin);
            }
            _spin = StartCoroutine(IeSpin(SpinTime));
        }

        /// <summary>
        /// A spin that the server started: its symbols come with it.
        /// </summary>
        public void StartSpinAutoServer()
        {
            StartSpin();
        }

        public void GetData(List<int> slots)
        {
            _slots = slots;
        }

        /// <summary>
        /// Stops the reels at once on the symbols already received.
        /// </summary>
        public void StopSpin()
        {
            if (_spin != null && _slots != null)
            {
                StopCoroutine(_spin);
                Stop();
            }
        }

        /// <summary>
        /// Ends a spin that no symbols come for: the reels stop on what they show, and an auto
        /// run ends.
        /// </summary>
        public void ForceStopSpin()
        {
            _slots = new List<int>();
            if (Controller.IsAutoSpin)
            {
                Controller.StopAutoSpin();
            }
        }

        private IEnumerator IeSpin(float time)
        {
            yield return new WaitForSeconds(time);
            while (_slots == null)
            {
                yield return null;
            }
            Stop();
        }

        private void Stop()
        {
            _spin = null;
            for (int i = 0; i < _cells.Count && i < _slots.Count; i++)
            {
                int symbol = _slots[i];
                _cells[i].sprite = symbol >= 1 && symbol <= ListSprite.Count ? ListSprite[symbol - 1] : null;
            }
            if (OnSpinDone != null)
            {
                OnSpinDone();
            }
        }
    }
}
