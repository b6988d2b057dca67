/*
 * Drives the bonus popup for a round whose number of picks comes from BonusController. Show resets
 * every item and both labels. A click locks input with _waiting and sends the item's number to
 * BonusController.PlayBonus. ResultBonus, called by the controller when the server answers,
 * unlocks input, marks the item the server reports and, on the final step, starts a timed close.
 * Close is the single way out: it cancels any pending timer and calls StopGame. Init must run
 * before Show, since the items and labels are looked up there.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Tortanix.Scripts.Models.Games.VQZ;

namespace Tortanix.Scripts.Manager.Games.VQZ
{
    /// <summary>
    /// The bonus round's popup: twelve items to pick from, the picks left and the prize so far;
    /// a picked item shows its prize, and after the last pick the result shows and the round ends
    /// a few seconds later, or at its close button.
    /// </summary>
    public class BonusView : VQZBehaviour
    {
        public const float ResultTime = 3f;

        /// <summary>
        /// The array length comes from BonusController.Items, so the scene needs children
        /// Items/Item1 up to Items/Item12.
        /// </summary>
        private readonly Button[] _items = new Button[BonusController.Items];
        private Text _txtPicks;
        private Text _txtTotal;
        private GameObject _result;
        private Text _txtResult;
        private int _picks;
        private bool _waiting;
        private Coroutine _close;

        public void Init()
        {
            for (int i = 0; i < _items.Length; i++)
            {
                // Item numbers start at 1 and are the ones sent to the server and compared with
                // SelectedItemIDs; the array slot is the number minus one.
                int index = i + 1;
                _items[i] = transform.Find("Items/Item" + index).GetComponent<Button>();
                _items[i].onClick.AddListener(() => OnClickItem(index));
            }
            _txtPicks = transform.Find("TxtPicks").GetComponent<Text>();
            _txtTotal = transform.Find("TxtTotal").GetComponent<Text>();
            _result = transform.Find("Result").gameObject;
            _txtResult = _result.transform.Find("TxtResult").GetComponent<Text>();
            _result.transform.Find("BtnClose").GetComponent<Button>().onClick.AddListener(Close);
        }

        public void Show(int picks)
        {
            gameObject.SetActive(true);
            _picks = picks;
            _waiting = false;
            _result.SetActive(false);
            _txtPicks.text = picks.ToString();
            _txtTotal.text = "0";
            foreach (Button item in _items)
            {
                item.interactable = true;
                item.transform.Find("TxtPrize").GetComponent<Text>().text = string.Empty;
            }
        }

        private void OnClickItem(int index)
        {
            // Ignores a click while a pick awaits its answer, when no picks remain, or on an item
            // already taken, so one pick is never sent twice.
            if (_waiting || _picks <= 0 || !_items[index - 1].interactable)
            {
                return;
            }
            _waiting = true;
            _items[index - 1].interactable = false;
            Controller.BonusController.PlayBonus(index);
        }

        /// <summary>
        /// The answer to a pick: the item's prize (PrizeID times the line bet), the picks left and
        /// the round's prize so far.
        /// </summary>
        public void ResultBonus(BonusGameData data)
        {
            _waiting = false;
            // The picks left come from the server's steps, not a local count: TotalStep 5 and
            // CurrentStep 2 leave 3.
            _picks = data.TotalStep - data.CurrentStep;
            if (data.SelectedItemIDs != null && data.SelectedItemIDs.Count > 0)
            {
                // The last entry of SelectedItemIDs is taken as the item just picked; a number
                // outside 1 to 12 changes no item but the labels still update.
                int index = data.SelectedItemIDs[data.SelectedItemIDs.Count - 1];
                if (index >= 1 && index <= _items.Length)
                {
                    _items[index - 1].interactable = false;
                    // PrizeID is shown as a multiplier, so a PrizeID of 3 reads "x3".
                    _items[index - 1].transform.Find("TxtPrize").GetComponent<Text>().text = "x" + data.PrizeID;
                }
            }
            _txtPicks.text = _picks.ToString();
            _txtTotal.text = Utils.NumberGroup(data.PrizeValue);
            if (data.CurrentStep >= data.TotalStep)
            {
                _result.SetActive(true);
                _txtResult.text = Utils.NumberGroup(data.PrizeValue);
                // The handle is kept so the close button can cancel the timer.
                _close = StartCoroutine(IeClose());
            }
        }

        private IEnumerator IeClose()
        {
            yield return new WaitForSeconds(ResultTime);
            // Cleared before Close so that Close does not stop the coroutine that is calling it.
            _close = null;
            Close();
        }

        private void Close()
        {
            if (_close != null)
            {
                StopCoroutine(_close);
                _close = null;
            }
            // Once the popup is hidden, a later Close returns here, so StopGame runs once per
            // round.
            if (!gameObject.activeSelf)
            {
                return;
            }
            gameObject.SetActive(false);
            Controller.BonusController.StopGame();
        }
    }
}
