using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Tortanix.Scripts.Manager.Games.Farm
{
    /// <summary>
    /// The bonus round: a field of BonusEntry1 items to pick from, one pick a turn, each opening on
    /// the turn's prize; after the last turn the round is ended on the server and BonusEntry2 shows
    /// the total, which Collect (or the timer) takes back to the game. Auto ends it at once.
    /// </summary>
    public class BonusView : FarmBehaviour
    {
        public const int EntryCount = 12;
        public const float CollectTime = 3f;

        private readonly List<BonusEntry1> _entries = new List<BonusEntry1>();
        private BonusEntry2 _result;
        private Text _txtMultiplier;
        private List<long> _prizes = new List<long>();
        private float _multiplier;
        private BonusEntry1 _picked;
        private bool _waiting;
        private Coroutine _collect;

        public void Init()
        {
            for (int i = 1; i <= EntryCount; i++)
            {
                BonusEntry1 entry = transform.Find("Entries/Entry" + i).GetComponent<BonusEntry1>();
                entry.Id = i;
                entry.GetComponent<Button>().onClick.AddListener(() => OnPick(entry));
                _entries.Add(entry);
            }
            _result = transform.Find("Result").GetComponent<BonusEntry2>();
            _txtMultiplier = transform.Find("TxtMultiplier").GetComponent<Text>();
            transform.Find("BtnAuto").GetComponent<Button>().onClick.AddListener(OnAuto);
            transform.Find("Result/BtnCollect").GetComponent<Button>().onClick.AddListener(OnCollect);
        }

        public void Show(List<long> prizes, float multiplier)
        {
            gameObject.SetActive(true);
            _prizes = new List<long>(prizes);
            _multiplier = multiplier;
            _waiting = false;
            _txtMultiplier.text = "x" + multiplier;
            // The items animate once shown, so they are set up (and closed) here.
            foreach (BonusEntry1 entry in _entries)
            {
                entry.Init();
            }
            _result.gameObject.SetActive(false);
        }

        private void OnPick(BonusEntry1 entry)
        {
            if (entry.IsOpen || _waiting || Model.BonusData.CurrentTurn >= Model.BonusData.TotalTurn)
            {
                return;
            }
            _waiting = true;
            _picked = entry;
            entry.SetOpen();
            Controller.BonusController.PlayBonus(entry.Id);
        }

        /// <summary>
        /// The server's answer to a pick: the picked item opens on the turn's prize; after the last
        /// turn the round is ended.
        /// </summary>
        public void ResultBonus(int turn, int prizeId)
        {
            _waiting = false;
            if (_picked != null && turn >= 1 && turn <= _prizes.Count)
            {
                _picked.SetPrize((int)_prizes[turn - 1], (int)_multiplier);
                _picked.GetComponent<Button>().interactable = false;
                if (prizeId > 0)
                {
                    _picked.OpenWin();
                }
                else
                {
                    _picked.OpenKey();
                }
            }
            if (turn >= Model.BonusData.TotalTurn)
            {
                _waiting = true;
                StartCoroutine(Controller.BonusController.IePlayBonusAll());
            }
        }

        private void OnAuto()
        {
            _waiting = true;
            Controller.BonusController.PlayBonusAll();
        }

        public void ShowResultAll(long total)
        {
            _result.gameObject.SetActive(true);
            _result.Init();
            _result.Reset();
            _result.SetPrize(Utils.NumberGroup(total));
            _result.Open();
            Controller.UpdateBalance();
            if (_collect != null)
            {
                StopCoroutine(_collect);
            }
            _collect = StartCoroutine(IeCollect());
        }

        private IEnumerator IeCollect()
        {
            yield return new WaitForSeconds(CollectTime);
            OnCollect();
        }

        private void OnCollect()
        {
            if (!gameObject.activeSelf)
            {
                return;
            }
            if (_collect != null)
            {
                StopCoroutine(_collect);
                _collect = null;
            }
            gameObject.SetActive(false);
            Controller.BonusController.StopGame();
        }
    }
}
