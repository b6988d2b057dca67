/// <summary>
/// Resource paths of the lobby's prefabs and popups.
/// </summary>
public static class PathPackage
{
    /// <summary>
    /// PopupManager uses each popup path both to load the prefab through ResourcesManager and as
    /// the key of its cache, so changing a path here changes which cached popup a call reuses.
    /// </summary>
    public const string LobbyController = "Lobby/LobbyController";
    public const string HeaderController = "Lobby/HeaderController";
    public const string AgencyNotification = "Lobby/AgencyNotification";
    /// <summary>
    /// ShowMessage and ShowMessageConfirm both open this one cached popup, so a timed message and a
    /// confirm message replace each other.
    /// </summary>
    public const string PopupMessage = "Popups/PopupMessage";
    public const string PopupConfirm = "Popups/PopupConfirm";
    public const string PopupLoading = "Popups/PopupLoading";
    public const string PopupLogin = "Popups/PopupLogin";
    public const string PopupLoginOtp = "Popups/PopupLoginOtp";
    public const string PopupWebview = "Popups/PopupWebview";
    public const string PopupInbox = "Popups/PopupInbox";
    public const string PopupShop = "Popups/PopupShop";
    public const string PopupTopup = "Popups/PopupTopup";
    public const string PopupGiftCode = "Popups/PopupGiftCode";
    public const string PopupHistory = "Popups/PopupHistory";
    public const string PopupAgency = "Popups/PopupAgency";
    public const string PopupSecurity = "Popups/PopupSecurity";
    public const string PopupRank = "Popups/PopupRank";
    public const string PopupLuckyWheel = "Popups/PopupLuckyWheel";
    public const string PopupProfile = "Popups/PopupProfile";
    public const string PopupCaptcha = "Popups/PopupCaptcha";
    public const string PopupChat = "Popups/PopupChat";
    public const string PopupChooseRoom = "Popups/PopupChooseRoom";
    public const string PopupLoadingScene = "Popups/PopupLoadingScene";
    public const string PopupTransfer = "Popups/PopupTransfer";
    /// <summary>
    /// This is the row prefab that PopupAgency clones once for each agency, not a popup.
    /// </summary>
    public const string AgencyElement = "Lobby/AgencyElement";
    public const string RankElement = "Lobby/RankElement";
}
