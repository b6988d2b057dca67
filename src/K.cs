/// <summary>
/// Names of the objects that the lobby looks up, and the texts that it shows.
/// </summary>
public static class K
{
    /// <summary>
    /// Child names and paths of the lobby's buttons. When one is passed to Transform.Find, a slash
    /// goes down one level, so the agree toggle is looked up inside ObjAgreeAuthorize.
    /// </summary>
    public static class FindButton
    {
        public const string ToggleAgreeAuthorize = "ObjAgreeAuthorize/ToggleAgreeAuthorize";
        public const string BtnAgency = "BtnAgency";
        public const string BtnGift = "BtnGift";
        public const string BtnLuckyWheel = "BtnLuckyWheel";
        public const string BtnEvent = "BtnEvent";
        public const string BtnShop = "BtnShop";
        public const string BtnInbox = "BtnInbox";
        public const string BtnRank = "BtnRank";
        public const string BtnMenu = "BtnMenu";
        public const string BtnTopup = "BtnTopup";
        public const string BtnWallet = "BtnWallet";
        public const string BtnGuide = "BtnGuide";
        public const string BtnHome = "BtnHome";
        public const string BtnSecurity = "BtnSecurity";
        public const string BtnHistory = "BtnHistory";
        /// <summary>
        /// The lookup uses each value, not the constant's name, so renaming a scene object means
        /// changing the value here.
        /// </summary>
        public const string BtnBack = "BtnBack";
        public const string BtnSoundOn = "BtnSoundOn";
        public const string BtnSoundOff = "BtnSoundOff";
    }

    /// <summary>
    /// Names and paths of the lobby's other objects. Some values differ from their constant names,
    /// such as ObjTurnSpin being "TxtTurnSpin" and ObjTurnInbox being "TxtUnread".
    /// </summary>
    public static class FindObj
    {
        public const string ObjContinueButton = "ObjContinue";
        public const string ObjFooterLobby = "ObjFooter";
        public const string ObjMenuLobby = "ObjMenu";
        /// <summary>
        /// Two levels deep: ObjGameList is found inside ObjLobby.
        /// </summary>
        public const string ObjGameListContainer = "ObjLobby/ObjGameList";
        public const string ObjLobby = "ObjLobby";
        public const string ObjTurnSpin = "TxtTurnSpin";
        public const string ObjTurnInbox = "TxtUnread";
        public const string ObjAgreeAuthorize = "ObjAgreeAuthorize";
        public const string ObjAgencyAuthorizeFooter = "ObjAgencyAuthorizeFooter";
    }

    /// <summary>
    /// Literal texts, not localization keys, so they show exactly as written whatever the language
    /// setting.
    /// </summary>
    public static class Lang
    {
        public const string MessageAuthFail = "Bạn cần đăng nhập để sử dụng chức năng này.";
        public const string MessageWebviewLoaddingFail = "Không tải được trang. Vui lòng thử lại sau.";
        public const string MessageWalletLoaddingFail = "Bạn có muốn đăng xuất?";
        public const string MessageFunctionDontSupport = "Chức năng chưa được hỗ trợ.";
        public const string ButtonClose = "Đóng";
        public const string ButtonOkay = "Đồng ý";
    }
}
