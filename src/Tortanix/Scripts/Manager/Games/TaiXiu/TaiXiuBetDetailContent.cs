using System.Collections.Generic;
using System.Linq;
using Tortanix.Scripts.Models.Games.TaiXiu;
using UnityEngine;
using UnityEngine.UI;

namespace Tortanix.Scripts.Manager.Games.TaiXiu
{
    /// <summary>
    /// One side of the bet details: a row for each bet in LsResult, under the side's scroll
    /// content, with the side's total and, in its caption, how many bets it took.
    /// </summary>
    public class TaiXiuBetDetailContent : MonoBehaviour
    {
        public const string RowPath = "Prefabs/TaiXiu/BetDetailRow";

        public List<BetDetailsModel> LsResult = new List<BetDetailsModel>();

        private Transform _location;
        private Transform _content;
        private Text _txtCaption;
        private Text _txtTotal;
        private readonly List<GameObject> _rows = new List<GameObject>();

        /// <summary>
        /// The side's object, a path from the panel.
        /// </summary>
        public void InitUI(string locationPath)
        {
            _location = transform.Find(locationPath);
        }

        /// <summary>
        /// The rows go under contentPath and the total in totalPath, both in the side's object;
        /// captionPath and captionTextPath are from the panel.
        /// </summary>
        public void CreateScrollRectUI(string contentPath, string captionPath, string captionTextPath, string totalPath)
        {
            _content = _location.Find(contentPath);
            transform.Find(captionPath).gameObject.SetActive(true);
            _txtCaption = transform.Find(captionTextPath).GetComponent<Text>();
            _txtTotal = _location.Find(totalPath).GetComponent<Text>();
        }

        public void ClearInformation()
        {
            foreach (GameObject row in _rows)
            {
                row.SetActive(false);
            }
            _txtCaption.text = string.Empty;
            _txtTotal.text = string.Empty;
        }

        /// <summary>
        /// Draws LsResult: each bet with its time, player, value and refund.
        /// </summary>
        public void LoadTotalResult()
        {
            for (int i = 0; i < LsResult.Count; i++)
            {
                if (i == _rows.Count)
                {
                    _rows.Add(BDontDestroySingleton<ResourcesManager>.Instance.LoadGameObject(_content, RowPath));
                }
                BetDetailsModel bet = LsResult[i];
                Transform row = _rows[i].transform;
                row.gameObject.SetActive(true);
                row.Find("TxtTime").GetComponent<Text>().text = bet.CreatedTime.ToString("HH:mm:ss");
                row.Find("TxtName").GetComponent<Text>().text = bet.Nickname;
                row.Find("TxtBet").GetComponent<Text>().text = Utils.NumberGroup(bet.BetValue);
                row.Find("TxtRefund").GetComponent<Text>().text = Utils.NumberGroup(bet.RefundValue);
            }
            for (int i = LsResult.Count; i < _rows.Count; i++)
            {
                _rows[i].SetActive(false);
            }
            _txtCaption.text = LsResult.Count.ToString();
            _txtTotal.text = Utils.NumberGroup(LsResult.Sum(r => r.BetValue));
        }
    }
}
