// The engine's part of the start: the scenes' root objects, with the project's own managers on
// them and their inspector fields wired, as the absent scene files would hold them.
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Managers.Games.MultiGames;
using Tortanix.Scripts.AssetBundle;
using Tortanix.Scripts.Manager.Games.TaiXiu;
using Tortanix.Scripts.Managers.Games.ThreeCard;
using Tortanix.Scripts.Managers.Games.MultiGames;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static class Scenes
    {
        public const string Lobby = "Lobby";
        public const string Game = "GameSence";

        /// <summary>
        /// Registers the two scenes, then each game's prefab builders, then three prefabs by
        /// literal name.
        /// </summary>
        public static void Register()
        {
            Engine.RegisterScene(Lobby, BuildLobby);
            Engine.RegisterScene(Game, BuildGame);
            CowboyPrefabs.Register();
            VQZPrefabs.Register();
            FarmPrefabs.Register();
            FishingScene.Register();
            Engine.RegisterPrefab("TaiXiu_Panel", BuildTaiXiu);
            Engine.RegisterPrefab("3 Cay_Panel", BuildThreeCard);
            Engine.RegisterPrefab("Header_BackForward", BuildGameHeader);
        }

        /// <summary>An object under parent, inactive until the caller has set its fields.</summary>
        private static GameObject Make(string name, Transform parent = null, bool active = true)
        {
            // SetParent with false keeps the new object's local position rather than its world
            // position.
            var g = new GameObject(name);
            if (parent != null) g.transform.SetParent(parent, false);
            g.SetActive(active);
            return g;
        }

        public static void BuildLobby()
        {
            Make("GameManager").AddComponent<GameManager>();
            Make("ResourcesManager").AddComponent<ResourcesManager>();
            Make("PopupManager").AddComponent<PopupManager>();
            Make("SoundLobbyManager").AddComponent<SoundLobbyManager>();

            // Built inactive, so in Unity LobbyManager's Awake and OnEnable run only at
            // SetActive(true), after its containers and sprite list are set.
            GameObject lobby = Make("LobbyManager", null, false);
            var lobbyManager = lobby.AddComponent<LobbyManager>();
            lobbyManager.UIContainer = Make("UIContainer", lobby.transform);
            lobbyManager.PopupContainer = Make("PopupContainer", lobby.transform);
            lobbyManager.lsSpriteStatus = new List<Sprite>();
            lobby.SetActive(true);

            GameObject preload = Make("Preload");
            // MessageBox is saved inactive, and its text child is attached by finding MessageBox
            // by name.
            Make("MessageBox", preload.transform, false);
            Make("TxtDescription", preload.transform.Find("MessageBox")).AddComponent<Text>();
            Make("ObjBtn", preload.transform).AddComponent<Button>();
            // Follows the same inactive-then-activate pattern, so TxtProgress is set before
            // PreloadAssetManager wakes.
            GameObject progress = Make("PreloadAsset", preload.transform, false);
            var preloadManager = progress.AddComponent<PreloadAssetManager>();
            preloadManager.TxtProgress = Make("TxtProgress", progress.transform).AddComponent<Text>();
            progress.SetActive(true);
        }

        public static void BuildGame()
        {
            // MultiGameManager is likewise built inactive and activated at the end of BuildGame,
            // once every field is set.
            GameObject root = Make("MultiGameManager", null, false);
            var manager = root.AddComponent<MultiGameManager>();
            manager.MainContainer = Make("MainContainer", root.transform);
            manager.MultiContainer = Make("MultiContainer", root.transform);
            manager.PopupContainer = Make("PopupContainer", root.transform);
            // PopupGameContainer is nested in the popup container and is not stored in any field.
            Make("PopupGameContainer", manager.PopupContainer.transform);
            // The add-game panel is saved hidden, with its two buttons inside it.
            manager.AddMultiGame = Make("AddMultiGame", root.transform, false);
            manager.BtnAddGame1 = Make("BtnAddGame1", manager.AddMultiGame.transform).AddComponent<Button>();
            manager.BtnAddGame2 = Make("BtnAddGame2", manager.AddMultiGame.transform).AddComponent<Button>();
            manager.GameContainers = new List<GameObject>();
            // Makes three inactive slots, each with a Button and a MultiGameElement.
            // GameContainer1 lands at list index 0 and GameContainer3 at index 2.
            for (int i = 1; i <= 3; i++)
            {
                GameObject slot = Make("GameContainer" + i, manager.MultiContainer.transform, false);
                slot.AddComponent<Button>();
                slot.AddComponent<MultiGameElement>();
                manager.GameContainers.Add(slot);
            }
            manager.BtnMultiGame = Make("BtnMultiGame", root.transform).AddComponent<Button>();
            manager.TxtNumGame = Make("TxtNumGame", root.transform).AddComponent<Text>();
            root.SetActive(true);
        }

        /// <summary>The Tai Xiu prefab: its manager, with the dice sprites by face, and its table.</summary>
        public static void BuildTaiXiu(GameObject panel)
        {
            var manager = panel.AddComponent<TaiXiuManager>();
            // Face n is loaded from TaiXiu/Dice + n into index n − 1, so face 1 is at index 0.
            manager.SpriteDices = Enumerable.Range(1, 6).Select(face => Resources.Load<Sprite>("TaiXiu/Dice" + face)).ToList();
            manager.Container = panel.transform.Find("Container").gameObject.AddComponent<TaiXiuContainer>();
            // The statistics open on the dice chart, with its four series on.
            Transform statistics = panel.transform.Find("Container/Statistical");
            statistics.Find("PanelPointStatistics").gameObject.SetActive(false);
            for (int i = 1; i <= 4; i++)
            {
                // Turns on each of Toggle1 to Toggle4 in the dice chart's toggle group.
                statistics.Find("PanelPointRotate/PanelPointRotate/PointBg4/Title/ToggleGroup/Toggle" + i).GetComponent<Toggle>().isOn = true;
            }
        }

        /// <summary>The games' header (Header_BackForward): its manager, with the back button wired.</summary>
        public static void BuildGameHeader(GameObject header)
        {
            // A new Button on the BtnBack child becomes the header manager's back button.
            header.AddComponent<HeaderManager>().BtnBack = header.transform.Find("BtnBack").gameObject.AddComponent<Button>();
        }

        /// <summary>The Three Card prefab: its manager and its table.</summary>
        public static void BuildThreeCard(GameObject panel)
        {
            var manager = panel.AddComponent<ThreeCardGameManager>();
            // The table's script goes on the Container child, and the manager holds it.
            manager.Container = panel.transform.Find("Container").gameObject.AddComponent<ThreeCardContainer>();
        }
    }
}
