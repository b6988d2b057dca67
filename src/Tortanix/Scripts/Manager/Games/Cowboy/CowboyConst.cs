namespace Tortanix.Scripts.Manager.Games.Cowboy
{
    /// <summary>
    /// Names of the Cowboy game's prefabs, of the guide's children, and the labels the game puts
    /// in front of a session id and on a message's button.
    /// </summary>
    public static class CowboyConst
    {
        public const string NormalViewPrefab = "CAB_NormalView";
        public const string AccumulateViewPrefab = "CAB_AccumulateView";
        public const string MenuViewPrefab = "CAB_MenuView";
        public const string HeaderViewPrefab = "CAB_HeaderView";
        public const string EffectMinimizePrefab = "CAB_EffectMinimize";
        public const string BackGroundPrefab = "CAB_BackGround";
        public const string BonusViewPrefab = "CAB_BonusView";
        public const string X2ViewPrefab = "CAB_X2View";
        public const string FreeSpinViewPrefab = "CAB_FreeSpinView";
        public const string AutoSpinViewPrefab = "CAB_AutoSpinView";
        public const string AccumulateResultPrefab = "CAB_AccumulateResult";
        public const string EffectViewPrefab = "CAB_EffectView";
        public const string ChangeBetViewPrefab = "CAB_ChangeBetView";
        public const string GuideViewPrefab = "CAB_GuideView";
        public const string MessageViewPrefab = "CAB_MessageView";

        public const string GuideContainer = "Container";
        public const string GuidePages = "Pages";
        public const string GuideNextButton = "BtnNext";
        public const string GuidePreviousButton = "BtnPrevious";
        public const string GuideCloseButton = "BtnClose";

        /// <summary>
        /// Put in front of a spin's id in the session label.
        /// </summary>
        public const string Data = "#";

        /// <summary>
        /// The button of a message that the server sends.
        /// </summary>
        public const string Finish = "OK";
    }
}
