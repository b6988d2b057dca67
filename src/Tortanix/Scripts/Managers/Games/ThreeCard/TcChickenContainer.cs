/*
 * Lists ThreeCard jackpot wins in a scroll view. Each row is filled by TcChickenElement.MapData,
 * and the footer's back button hides the panel through TcChickenManager.
 */
using Tortanix.Scripts.Extentions;
using Tortanix.Scripts.Models.Games.ThreeCard;
using UnityEngine.UI;

namespace Tortanix.Scripts.Managers.Games.ThreeCard
{
    public class TcChickenContainer : ScrollRectListHelper<TcChickenElement, ThreeCardJackpotWin>
    {
        private Button _btnBack;

        private void Awake()
        {
            _btnBack = transform.Find("FooterContainer/BtnBack").GetComponent<Button>();
            CreateScrollRectUI("Items", "Prefabs/TafCard/Items/TcChickenElement", "Prefabs/TafCard/Items/TcChickenElement_RewardJackpot");
            _btnBack.onClick.AddListener(BSingleton<TcChickenManager>.Instance.Hide);
        }

        public override void LoadContent(TcChickenElement element, ThreeCardJackpotWin data)
        {
            element.MapData(data);
        }
    }
}
