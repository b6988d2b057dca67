/*
 * Scrolling list of rank rows built on ScrollRectListHelper. Awake sets up the list from the row
 * prefab and content paths and wires the Close button to LwRankManager.Hide. LoadContent hands
 * each model to its row's MapData.
 */
using UnityEngine;
using UnityEngine.UI;
using Tortanix.Scripts.Managers;
using Tortanix.Scripts.Models.Games.Vqmm;

namespace Tortanix.Scripts.Managers.Games.Vqmm
{
    public class LwRankContainer : ScrollRectListHelper<LwRankElement, LwRankModel>
    {
        private Button Close;
    
        private void Awake()
        {
            Init();
        }
        private void Init()
        {
            base.CreateScrollRectUI("Prefabs/History/Rank/ElementLwRank", "Rank/Viewport/Content", "Close", string.Empty);
            Close = transform.Find("Close").GetComponent<Button>();
            // The singleton instance is resolved once, when Awake runs.
            Close.onClick.AddListener(BSingleton<LwRankManager>.Instance.Hide);
        }
        public override void LoadContent(LwRankElement element, LwRankModel model)
        {
            element.MapData(model);
        }
    }
}
