using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Tortanix.Scripts.Manager.Games.VQZ
{
    /// <summary>
    /// The 5x3 reel grid. Each room has its own symbols. The reels turn from the spin until the
    /// drawn symbols (SlotsData, 15 numbers row by row, apart by ',') have come and the spin
    /// time has passed, or until the player stops them; then they show the symbols, mark the
    /// winning cells and tell OnSpinDone.
    /// </summary>
    public class SpinView : VQZBehaviour
    {
        public const int Columns = 5;
        public const int Rows = 3;
        public const int Symbols = 10;
        /// <summary>
        /// The shortest time the reels turn.
        /// </summary>
        public const float SpinTime = 1f;

        public delegate void EventSpinDone();
        public static event EventSpinDone OnSpinDone;

        private readonly Image[] _items = new Image[Columns * Rows];
        private readonly GameObject[] _win = new GameObject[Columns * Rows];
        private readonly GameObject[] _blur = new GameObject[Columns];
        private readonly List<Sprite> _sprites = new List<Sprite>();
        private int[] _slots;
        private bool _isSpinning;
        private Coroutine _stop;

        private void Awake()
        {
            for (int c = 0; c < Columns; c++)
            {
                Transform column = transform.Find("ScreenCut/ReelsTable/Column" + (c + 1));
                _blur[c] = column.Find("ItemBlur").gameObject;
                _blur[c].SetActive(false);
                for (int r = 0; r < Rows; r++)
                {
                    Transform item = column.Find("Items/" + (r + 1));
                    _items[r * Columns + c] = item.GetComponent<Image>();
                    _win[r * Columns + c] = item.Find("Win").gameObject;
                    _win[r * Columns + c].SetActive(false);
                }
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

        /// <summary>
        /// Loads the symbols of the room (1 to 3) and lays them on the reels in order.
        /// </summary>
        public void InitSlotItems(int roomId)
        {
            _sprites.Clear();
            for (int i = 1; i <= Symbols; i++)
            {
                _sprites.Add(Resources.Load<Sprite>("VQZ/Room" + roomId + "/Symbol" + i));
            }
            for (int i = 0; i < _items.Length; i++)
            {
                _items[i].sprite = _sprites[i % Symbols];
            }
        }

        public void StartSpin()
        {
            _slots = null;
            _isSpinning = true;
            HideWinItems();
            for (int c = 0; c < Columns; c++)
            {
                _blur[c].SetActive(true);
            }
            BSingleton<SoundManager>.Instance.PlaySoundSpin();
            if (_stop != null)
            {
                StopCoroutine(_stop);
            }
            _stop = StartCoroutine(IeStop());
        }

        /// <summary>
        /// A spin of the server's auto spin comes with no click, so the reels start on its result.
        /// </summary>
        public void StartSpinAutoServer()
        {
            StartSpin();
        }

        public void GetData(string slotsData)
        {
            var slots = new List<int>();
            foreach (string part in (slotsData ?? string.Empty).Split(','))
            {
                int symbol;
                if (int.TryParse(part.Trim(), out symbol))
                {
                    slots.Add(symbol);
                }
            }
            _slots = slots.ToArray();
        }

        /// <summary>
        /// Stops the reels at once, when the symbols have come.
        /// </summary>
        public void StopSpin()
        {
            if (_isSpinning && _slots != null)
            {
                Stop();
            }
        }

        /// <summary>
        /// Ends a spin that no symbols come for: the reels stop on what they show, and an auto
        /// run ends.
        /// </summary>
        public void ForceStopSpin()
        {
            _slots = new int[0];
            if (Controller.IsAutoSpin)
            {
                Controller.StopAutoSpin();
            }
        }

        /// <summary>
        /// Marks the cells that the win is made of (PositionData, cell numbers 0 to 14 apart by
        /// ',').
        /// </summary>
        public void ShowWinItems(string positionData)
        {
            foreach (string part in (positionData ?? string.Empty).Split(','))
            {
                int cell;
                if (int.TryParse(part.Trim(), out cell) && cell >= 0 && cell < _win.Length)
                {
                    _win[cell].SetActive(true);
                }
            }
        }

        private void HideWinItems()
        {
            foreach (GameObject win in _win)
            {
                win.SetActive(false);
            }
        }

        private IEnumerator IeStop()
        {
            yield return new WaitForSeconds(SpinTime);
            while (_slots == null)
            {
                yield return null;
            }
            Stop();
        }

        private void Stop()
        {
            if (_stop != null)
            {
                StopCoroutine(_stop);
                _stop = null;
            }
            _isSpinning = false;
            for (int i = 0; i < _items.Length && i < _slots.Length; i++)
            {
                int symbol = _slots[i];
                if (symbol >= 1 && symbol <= _sprites.Count)
                {
                    _items[i].sprite = _sprites[symbol - 1];
                }
            }
            for (int c = 0; c < Columns; c++)
            {
                _blur[c].SetActive(false);
            }
            BSingleton<SoundManager>.Instance.PlaySoundSpinStop();
            if (OnSpinDone != null)
            {
                OnSpinDone();
            }
        }
    }
}
