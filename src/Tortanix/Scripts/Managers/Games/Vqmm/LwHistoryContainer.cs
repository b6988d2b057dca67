using Tortanix.Scripts.Managers;
using Tortanix.Scripts.Models.Games.Vqmm;

namespace Tortanix.Scripts.Managers.Games.Vqmm
{
    /// <summary>
    /// Scrolling list of the player's spins built from the ElementLwHistory prefab. Its Close
    /// button hides it, and the rows stay for the next Show.
    /// </summary>
    public class LwHistoryContainer : ScrollRectListHelper<LwHistoryElement, HistoryModelElement>
    {
        private void Awake()
        {
            CreateScrollRectUI("Prefabs/History/History/ElementLwHistory", "History/Viewport/Content", "Close", string.Empty);
        }

        public override void LoadContent(LwHistoryElement element, HistoryModelElement model)
        {
            element.MapData(model);
        }
    }
}
