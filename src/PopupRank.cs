using Tortanix.Scripts.Managers;
using Tortanix.Scripts.Models.Common;

/// <summary>
/// The rank: one RankElement row for each player that the server lists, best first.
/// </summary>
public class PopupRank : ScrollRectListHelper<RankElement, RankModel>
{
    private void Awake()
    {
        CreateScrollRectUI(PathPackage.RankElement, "ListRank/Viewport/Content", "BtnClose", string.Empty);
    }

    public void Show()
    {
        gameObject.SetActive(true);
        BDontDestroySingleton<GameManager>.Instance.Connector.GetRank(Init);
    }

    public override void LoadContent(RankElement element, RankModel data)
    {
        element.LoadData(data);
    }
}
