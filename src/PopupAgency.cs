using Tortanix.Scripts.Managers;
using Tortanix.Scripts.Models.Common;

/// <summary>
/// The agency list: one AgencyElement row for each agency that the server gives.
/// </summary>
public class PopupAgency : ScrollRectListHelper<AgencyElement, AgencyModel>
{
    private void Awake()
    {
        CreateScrollRectUI(PathPackage.AgencyElement, "ListAgency/Viewport/Content", "BtnClose", string.Empty);
    }

    public void Show()
    {
        gameObject.SetActive(true);
        BDontDestroySingleton<GameManager>.Instance.Connector.GetAgency(list =>
        {
            // A row fills only after its Awake, which waits while the list is closed.
            if (gameObject.activeInHierarchy)
            {
                Init(list);
            }
        });
    }

    public override void LoadContent(AgencyElement element, AgencyModel data)
    {
        element.LoadAgencyInfo(data);
    }
}
