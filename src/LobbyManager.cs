using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Owns the lobby containers and builds the lobby interface once resources have loaded.
/// </summary>
public class LobbyManager : BSingleton<LobbyManager> {
    public List<Sprite> lsSpriteStatus;

    public GameObject UIContainer;
    public GameObject PopupContainer;

    private LobbyController lobbyController;
    private HeaderManager headerController;

    private GameObject agencyNotification;

    private void OnEnable () {
        GameManager.OnLoadResourcesSuccess += this.LoadResourcesSuccess;
    }

    private void OnDisable () {
        GameManager.OnLoadResourcesSuccess -= this.LoadResourcesSuccess;
    }

    #region Events

    /// <summary>
    /// The popup container must be set before the lobby UI is loaded, since the lobby can open
    /// popups as it initializes. The config status check runs last, after all lobby objects exist.
    /// Each call loads new instances.
    /// </summary>
    public void LoadResourcesSuccess () {
        BDontDestroySingleton<PopupManager>.Instance.SetContainer (PopupContainer.transform);
        this.lobbyController = BDontDestroySingleton<ResourcesManager>.Instance.LoadGameObject<LobbyController> (UIContainer.transform, PathPackage.LobbyController);
        this.headerController = BDontDestroySingleton<ResourcesManager>.Instance.LoadGameObject<HeaderManager> (UIContainer.transform, PathPackage.HeaderController);
        // The agency notification carries ShowAgencyControler, whose icon opens the agency list.
        this.agencyNotification = BDontDestroySingleton<ResourcesManager>.Instance.LoadGameObject<ShowAgencyControler> (PopupContainer.transform, PathPackage.AgencyNotification).gameObject;
        BDontDestroySingleton<GameManager>.Instance.CheckConfigStatus ();
    }

    public LobbyController LobbyController {
        get {
            return this.lobbyController;
        }
    }
    #endregion
}
