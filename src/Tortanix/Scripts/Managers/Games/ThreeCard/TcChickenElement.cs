using Tortanix.Scripts.Models.Games.ThreeCard;
using UnityEngine;
using UnityEngine.UI;

namespace Tortanix.Scripts.Managers.Games.ThreeCard
{
    /// <summary>
    /// A row of the jackpot winners: the session, the zone's hand, its players, bets and prize.
    /// </summary>
    public class TcChickenElement : MonoBehaviour
    {
        public void MapData(ThreeCardJackpotWin data)
        {
            transform.Find("TxtSession").GetComponent<Text>().text = "#" + data.GameSessionId;
            transform.Find("TxtCard").GetComponent<Text>().text = data.CardName;
            transform.Find("TxtAccounts").GetComponent<Text>().text = data.TotalAccounts.ToString();
            transform.Find("TxtBet").GetComponent<Text>().text = Utils.NumberGroup(data.TotalBetValue);
            transform.Find("TxtPrize").GetComponent<Text>().text = Utils.NumberGroup(data.TotalPrizeJackpot);
        }
    }
}
