/*
 * Holds compile-time string constants for asset locations. The main panels, backgrounds, path
 * data, sound folder and sprite sheets are given as full paths. Actors, fish, effects and popups
 * are given as a folder path ending in a slash, followed by bare file names. Every path begins
 * with Assets/, the project-relative form Unity uses for assets. Because the members are const,
 * their values are copied into any code that reads them when that code is compiled, so changing a
 * value requires rebuilding that code.
 */
namespace ObroTor
{
	/// <summary>
	/// Static class, so no instance exists. It has no lookup method; each caller picks and joins
	/// the pieces it needs.
	/// </summary>
	public static class PrefabMaps
	{
		//Main In Game Map
		public const string LobbyPanelName								= "Assets/BanCa/ObroTor/TmpResources/Lobby/LobbyPanel.prefab";
		/// <summary>
		/// This path contains a double slash after ObroTor, unlike the paths next to it. Any
		/// lookup that compares strings exactly will see it as a different path.
		/// </summary>
		public const string LoginPanelName								= "Assets/BanCa/ObroTor//TmpResources/Login/LoginPanel.prefab";
		/// <summary>
		/// Full prefab paths. Unlike the bare names further down, they need no folder prefix.
		/// </summary>
		public const string InGamePanelName								= "Assets/BanCa/ObroTor/TmpResources/InGame/InGamePanel.prefab";
		public const string PopupPanelName								= "Assets/BanCa/ObroTor/TmpResources/Common/PopupPanel.prefab";
		public const string localizationName							= "Assets/BanCa/ObroTor/TmpResources/Common/LeanLocalization.prefab";

        public const string OutGameBackgroudName						= "Assets/BanCa/ObroTor/TmpResources/Lobby/Background/OutGameImage.prefab";
		/// <summary>
		/// Unlike the prefab just above, this names a .png image rather than a prefab.
		/// </summary>
		public const string InGameBackgroundImageName                   = "Assets/BanCa/ObroTor/TmpResources/InGame/Background/BG_Game.png";

		//In Game Map
		//--Actor
		public const string PlayerPrefabPath							= "Assets/BanCa/ObroTor/TmpResources/InGame/Objects/Player/"					;
		/// <summary>
		/// Bare file names for the player folder. PlayerPrefabPath ends with a slash, so
		/// PlayerPrefabPath + GunName forms the full path to Gun.prefab.
		/// </summary>
		public const string ActorInfoName								= "ActorInfo.prefab"							                                    ;
		public const string GunName										= "Gun.prefab"							                                            ;
		public const string BulletName									= "Bullet.prefab"							                                        ;
		public const string ApprehendActor                              = "ApprehendActor.prefab"                                                           ;
        //--Fish
        public const string FishPrefabPath								= "Assets/BanCa/ObroTor/TmpResources/InGame/Objects/Fish/"						;
		/// <summary>
		/// Twenty fish names, Fish0.prefab to Fish19.prefab, each to be joined to FishPrefabPath. A
		/// fish number maps to its constant only by naming, since C# offers no lookup from a number
		/// to a const.
		/// </summary>
		public const string FishName0									= "Fish0.prefab"								                                    ;
		public const string FishName1									= "Fish1.prefab"								                                    ;
		public const string FishName2									= "Fish2.prefab"								                                    ;
		public const string FishName3									= "Fish3.prefab"								                                    ;
		public const string FishName4									= "Fish4.prefab"								                                    ;
		public const string FishName5									= "Fish5.prefab"								                                    ;
		public const string FishName6									= "Fish6.prefab"								                                    ;
		public const string FishName7									= "Fish7.prefab"								                                    ;
		public const string FishName8									= "Fish8.prefab"								                                    ;
		public const string FishName9									= "Fish9.prefab"								                                    ;
		public const string FishName10									= "Fish10.prefab"								                                    ;
		public const string FishName11									= "Fish11.prefab"								                                    ;
		public const string FishName12									= "Fish12.prefab"								                                    ;
		public const string FishName13									= "Fish13.prefab"								                                    ;
		public const string FishName14									= "Fish14.prefab"								                                    ;
		public const string FishName15									= "Fish15.prefab"							                                        ;
		public const string FishName16									= "Fish16.prefab"							                                        ;
		public const string FishName17									= "Fish17.prefab"							                                        ;
		public const string FishName18									= "Fish18.prefab"							                                        ;
		public const string FishName19									= "Fish19.prefab"							                                        ;

        //--Effect
        public const string EffectPrefabPath							= "Assets/BanCa/ObroTor/TmpResources/InGame/Objects/Effect/"					;
		/// <summary>
		/// Effect file names to be joined to EffectPrefabPath above. Their constant names use lower
		/// camel case, unlike most other groups.
		/// </summary>
		public const string snareName                                   = "Snare.prefab";
        public const string coinName									= "Coin.prefab";
        public const string startJackpotName							= "StartJackpotGame.prefab"						;
		public const string killJackpotName								= "EffectKillJackpot.prefab"					;
		public const string lightingBall								= "LightingBall.prefab"							;
		public const string lightingLine								= "LightingLine.prefab"							;
		public const string itemLockFish								= "ImgItemLockFish.prefab"						;
		public const string boomEffectNormal							= "EffectBoomNormal.prefab"						;
		public const string boomEffect15								= "BoomEffect17.prefab"							;
		public const string boomEffect17								= "BoomEffect17.prefab"							;
		public const string itemLuckyEnergy								= "ItemLuckuEnergy.prefab"						;
		public const string ScorePrefab									= "Score.prefab"								;
        
		//In Game UI Map

        //Popup
        public const string PopupPrefabPath     = "Assets/BanCa/ObroTor/TmpResources/Common/Popup/";
        /// <summary>
        /// Common popup names joined to PopupPrefabPath, which also ends with a slash.
        /// </summary>
        public const string LoadingPopup        = "LoadingPopup.prefab";
		public const string CommandPopup        = "CommandPopup.prefab";
		public const string ConfirmPopup        = "ConfirmPopup.prefab";
        public const string CountDownPopup      = "CountDownPopup.prefab";

        //--Lobby
        public const string ShopPopup					           = "ShopPopup.prefab";
		public const string ProfilePopup				           = "ProfilePopup.prefab";
		public const string HistoryPopup				           = "HistoryPopup.prefab";
		public const string RankPopup					           = "RankPopup.prefab";
		public const string SettingPopup				           = "SettingPopup.prefab";
		public const string HelpPopup					           = "HelpPopup.prefab";
		public const string DoubleRewardPopup                      = "DoubleRewardPopup.prefab";

        //--In game
        public const string CaptchaPopup				           = "CaptchaPopup.prefab";


		//Data In Game Map
		public const string PathData									= "Assets/BanCa/ObroTor/TmpResources/InGame/PathStore/Path.txt"				;

        //Sounds map
        public  const string SoundContainer                         = "Assets/BanCa/ObroTor/TmpResources/Common/Sounds/";

        //Sprite Map
        public const string LightingSprites                         = "Assets/BanCa/ObroTor/TmpResources/InGame/Sprites/Item_Lightning.png";
        /// <summary>
        /// Sprite sheets and the cursor texture, each a full .png path usable without a folder
        /// prefix.
        /// </summary>
        public const string CoinSprites                             = "Assets/BanCa/ObroTor/TmpResources/InGame/Sprites/Gun.png";
        public const string InGameUISprites                         = "Assets/BanCa/ObroTor/TmpResources/InGame/Sprites/UI_Ingame.png";
        public const string GunEffectSprites                        = "Assets/BanCa/ObroTor/TmpResources/InGame/Sprites/GunEff.png";
        public const string GunSprites                              = "Assets/BanCa/ObroTor/TmpResources/InGame/Sprites/Gun.png";
        public const string PopupSprites                            = "Assets/BanCa/ObroTor/TmpResources/Common/Sprites/Popup.png";
        public const string Popup2Sprites                           = "Assets/BanCa/ObroTor/TmpResources/Common/Sprites/Popup_New-1.png";
        public const string CursorTexture                           = "Assets/BanCa/ObroTor/TmpResources/Common/Sprites/cur.png";
        /// <summary>
        /// Two jackpot sprite sheets in separate files; their constant names differ only by the Vie
        /// and Eng parts.
        /// </summary>
        public const string JackpotVieSprites                       = "Assets/BanCa/ObroTor/TmpResources/InGame/Sprites/EffectJackpot.png";
        public const string JackpotEngSprites                       = "Assets/BanCa/ObroTor/TmpResources/InGame/Sprites/Jackpot.png";
    }
}
