/*
 * Collects the names of the VQZ game's prefabs as constants, so each screen, popup and the
 * background are loaded under one spelling. Every value carries the "VQZ_" prefix.
 */
namespace Tortanix.Scripts.Manager.Games.VQZ
{
    /// <summary>
    /// Names of the VQZ game's prefabs: its screens, its popups and its background.
    /// </summary>
    public static class GameViewName
    {
        public const string NormalView = "VQZ_NormalView";
        public const string MenuView = "VQZ_MenuView";
        public const string HeaderView = "VQZ_HeaderView";
        public const string EffectMinimize = "VQZ_EffectMinimize";
        public const string BonusView = "VQZ_BonusView";
        public const string X2View = "VQZ_X2View";
        public const string FreeSpinView = "VQZ_FreeSpinView";
        public const string AutoSpinView = "VQZ_AutoSpinView";
        public const string EffectView = "VQZ_EffectView";
        public const string ChangeBetView = "VQZ_ChangeBetView";
        public const string GuideView = "VQZ_GuideView";
        public const string MessageView = "VQZ_MessageView";
        /// <summary>
        /// Its constant's name does not follow the others, but its prefab name keeps the same
        /// prefix.
        /// </summary>
        public const string BackGroundVQZ = "VQZ_BackGround";
    }
}
