namespace Tortanix.Scripts.Manager.Games.Farm
{
    /// <summary>
    /// Names of the Farm game's prefabs, of the free-spin popup's children, of the method that
    /// auto spin invokes, and the label put in front of a spin's id.
    /// </summary>
    public static class FarmKeyword
    {
        /// <summary>
        /// Put in front of a spin's id in the session label.
        /// </summary>
        public const string UISessionId = "#";

        public static class ViewPopup
        {
            public const string NormalSlotView = "BXN_NormalView";
            public const string MenuViewPopup = "BXN_MenuView";
            public const string HeaderViewPopup = "BXN_HeaderView";
            public const string EffectMinimizePopup = "BXN_EffectMinimize";
            public const string BonusViewPopup = "BXN_BonusView";
            public const string X2ViewPopup = "BXN_X2View";
            public const string FreeSpinViewPopup = "BXN_FreeSpinView";
            public const string AutoViewPopup = "BXN_AutoSpinView";
            public const string EffectViewPopup = "BXN_EffectView";
            public const string ChangeBetViewPopup = "BXN_ChangeBetView";
            public const string GuideViewPopup = "BXN_GuideView";
            public const string MessageViewPopup = "BXN_MessageView";
        }

        public static class PopupFreeSpin
        {
            public const string WinPopup = "WinPopup";
            public const string StartPopup = "StartPopup";
            public const string ResultPopup = "ResultPopup";
            public const string TxtFreeStart = "TxtFreeStart";
            public const string TxtTimeCountdown = "TxtTimeCountdown";
            public const string TxtTotalFree = "TxtTotalFree";
            public const string TxtWinValue = "TxtWinValue";
            public const string BtnCollect = "BtnCollect";
        }

        public static class Button
        {
            public const string BtnCollect = "BtnCollect";
        }

        public static class Function
        {
            public const string AutoSpinOne = "AutoSpinOne";
        }

        public static class SoundKey
        {
            /// <summary>
            /// The button of a message that the server sends.
            /// </summary>
            public const string PopupMessage = "OK";
        }
    }
}
