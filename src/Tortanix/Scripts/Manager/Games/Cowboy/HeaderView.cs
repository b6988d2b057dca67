using UnityEngine;
using UnityEngine.UI;

namespace Tortanix.Scripts.Manager.Games.Cowboy
{
    /// <summary>
    /// The title bar: the joined room's line bet and its jackpot, which counts to each new value.
    /// </summary>
    public class HeaderView : CowboyBehaviour
    {
        private Text _roomText;
        private TextNumberHelper _jackpot;

        private void Awake()
        {
            _roomText = transform.Find("TxtRoom").GetComponent<Text>();
            _jackpot = transform.Find("TxtJackpot").gameObject.AddComponent<TextNumberHelper>();
        }

        public void InitJoinGame(int roomId)
        {
            _roomText.text = Utils.NumberGroup(Model.BetValue);
        }

        public void UpdateJackpot(long jackpot)
        {
            _jackpot.IncreaseTo(jackpot);
        }
    }
}
