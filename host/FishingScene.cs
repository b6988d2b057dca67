// The engine's part of the fishing game: the "TLN" scene's root objects with the game's own
// managers on them, the tweens that its popup prefabs hold, and the names of the assets in the
// folders that it loads whole (sprite sheets and sounds), blank as all art is here.
using ObroTor;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static class FishingScene
    {
        public const string Name = "TLN";
        /// <summary>The scene that the fishing game's login screen loads to leave the game: the casino lobby.</summary>
        public const string LeaveScene = "/*611273958*/";

        private static readonly string[] Popups =
        {
            "CommandPopup", "ConfirmPopup", "CountDownPopup", "ShopPopup", "ProfilePopup", "HelpPopup",
            "DoubleRewardPopup", "HistoryPopup", "RankPopup", "SettingPopup",
        };

        public static void Register()
        {
            Engine.RegisterScene(Name, Build);
            Engine.RegisterScene(LeaveScene, Scenes.BuildLobby);
            foreach (string popup in Popups) Engine.RegisterPrefab(popup, AddPopupTweens);
            Engine.RegisterPrefab("ProfilePopup", BuildProfilePopup);
            Engine.RegisterPrefab("ShopPopup", BuildShopPopup);
            Engine.RegisterFolder<AudioClip>("Sound",
                "Standard_BGM01", "Standard_BGM02", "Fishing_BGM01", "Fishing_BGM02", "Fishing_BGM03", "G_Jackpot_Start",
                "Lightning", "Standard_Home_Close", "Standard_Home_Space", "G_ShotRelease", "G_ShotRelease1", "G_ShotRelease2",
                "G_ShotRelease3", "G_Cash_cash", "floop", "Jackpot_dingsmall", "dada_Clap", "SFX_MW");
            Engine.RegisterFolder<Sprite>("Sprites/InGame/Background/BG", "bg_canon_ingame1", "bg_canon_ingame2");
            Engine.RegisterFolder<Sprite>("Sprites/OutGame/Layout",
                "/*611305251*/", "/*611305341*/", "/*611305310*/", "/*611305400*/",
                "/*611319613*/", "/*611319591*/", "/*611319625*/", "/*611319731*/",
                "unselected_tab_play", "unselected_tab_cash_in", "unselected_tab_left", "unselected_tab_right",
                "page_index_normal", "page_index_active", "winner_tab", "winner_tab_copy", "jackpot_tab",
                "jackpot_tab_copy", "round_button_1", "round_button_2");
            Engine.RegisterFolder<Sprite>("Sprites/Popup",
                "unselected_tab_cash_out", "unselected_tab_center", "icon_menubanca_1", "icon_menubanca_2",
                "img_longnguw88", "img_huongduongzon_shop");
            Engine.RegisterFolder<Sprite>("Sprites/Card", "hieuung_dang_nhan");
            Engine.RegisterFolder<Sprite>("Sprites/InGame/B", InGameSheet());
        }

        /// <summary>
        /// The in-game sprite sheet: each gun with its three firing frames (gun 8 with its one), and
        /// the gold and the silver coin's thirteen frames.
        /// </summary>
        private static string[] InGameSheet()
        {
            var names = new System.Collections.Generic.List<string>();
            for (int gun = 1; gun <= 9; gun++)
            {
                names.Add("sung_" + gun);
                if (gun == 8) names.Add("sung_8_1");
                else for (int frame = 1; frame <= 3; frame++) names.Add("sung_" + gun + "_fx_" + frame);
            }
            for (int frame = 0; frame < 13; frame++) names.Add("WinMoney0" + frame);
            for (int frame = 1; frame <= 13; frame++) names.Add("WinMoney" + frame);
            return names.ToArray();
        }

        private static GameObject Make(string name, Transform parent = null)
        {
            var g = new GameObject(name);
            if (parent != null) g.transform.SetParent(parent, false);
            return g;
        }

        /// <summary>A popup opens and closes with a short scale tween.</summary>
        private static void AddPopupTweens(GameObject popup)
        {
            var show = popup.AddComponent<ObroTorMyTween>();
            show.nickName = "Show";
            show.from = new Vector3(0.8f, 0.8f, 1f);
            show.to = Vector3.one;
            var hide = popup.AddComponent<ObroTorMyTween>();
            hide.nickName = "Hide";
            hide.from = Vector3.one;
            hide.to = new Vector3(0.8f, 0.8f, 1f);
        }

        /// <summary>The profile popup: its two views, and the avatar picker's template button with its icon.</summary>
        private static void BuildProfilePopup(GameObject popup)
        {
            AddPopupTweens(popup);
            popup.transform.Find("Profile");
            popup.transform.Find("Choose_Avatar/ScrollView/Grid/AvatarChoose/Icon");
        }

        /// <summary>The shop popup: its two tab buttons sit in a tab bar, which the table's shop hides.</summary>
        private static void BuildShopPopup(GameObject popup)
        {
            AddPopupTweens(popup);
            Transform tabs = Make("Tabs", popup.transform).transform;
            foreach (string tab in new[] { "/*611305348*/", "/*611305439*/" }) GameObject.Placeholder(tab).transform.SetParent(tabs, false);
        }

        public static void Build()
        {
            GameObject background = Make("BackgroundManager");
            background.SetActive(false);
            Make("BackGround", background.transform).AddComponent<Image>();
            background.AddComponent<BackgroundManager>();
            background.SetActive(true);

            GameObject audio = Make("AudioManager");
            audio.SetActive(false);
            foreach (string source in new[] { "uiBGMusicController", "uiGunAudio", "uiGunUpgrade", "uiMoney", "uiLightning", "uiJackpot", "uiButton" })
                Make(source, audio.transform).AddComponent<AudioSource>();
            audio.AddComponent<AudioManager>();
            audio.SetActive(true);

            Make("SyncTimeControl").AddComponent<SyncTimeControl>();
            Make("ObroTorCountTimeInGame").AddComponent<ObroTorCountTimeInGame>();
            Make("InGameManager").AddComponent<InGameManager>();
            Make("UIManager").AddComponent<UIManager>();
        }
    }
}
