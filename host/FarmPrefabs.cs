// The engine's part of the Farm game: what its prefabs hold beside their blank art. Each loaded
// placeholder gets the project's scripts with their inspector fields wired, the animators that
// AnimationControl reads, and the active state that the prefab is saved in.
using System.Linq;
using Tortanix.Scripts.Manager.Games.Farm;
using UnityEngine;
using UnityEngine.UI;
using static Host.CowboyPrefabs;

namespace Host
{
    /// <summary>
    /// Builds the Farm prefabs with CowboyPrefabs' Popup, Child and Animated. Its root has the same
    /// layout as Cowboy's but without a StatisticManager.
    /// </summary>
    public static class FarmPrefabs
    {
        /// <summary>
        /// Names come from FarmKeyword.ViewPopup, except for the literal root canvas name.
        /// </summary>
        public static void Register()
        {
            Engine.RegisterPrefab("BXN_CanvasGame", BuildGame);
            Engine.RegisterPrefab(FarmKeyword.ViewPopup.NormalSlotView, BuildNormalView);
            Engine.RegisterPrefab(FarmKeyword.ViewPopup.BonusViewPopup, BuildBonusView);
            Engine.RegisterPrefab(FarmKeyword.ViewPopup.EffectViewPopup, BuildEffectView);
            Engine.RegisterPrefab(FarmKeyword.ViewPopup.MenuViewPopup, go => go.AddComponent<MenuView>());
            Engine.RegisterPrefab(FarmKeyword.ViewPopup.HeaderViewPopup, go => go.AddComponent<HeaderView>());
            Engine.RegisterPrefab(FarmKeyword.ViewPopup.EffectMinimizePopup, go => go.AddComponent<Tortanix.Scripts.Manager.Games.EffectMinimize>());
            Engine.RegisterPrefab(FarmKeyword.ViewPopup.X2ViewPopup, go => Popup<X2View>(go));
            Engine.RegisterPrefab(FarmKeyword.ViewPopup.FreeSpinViewPopup, go => Popup<FreeSpinView>(go));
            Engine.RegisterPrefab(FarmKeyword.ViewPopup.ChangeBetViewPopup, go => Popup<ChangeBetView>(go));
            Engine.RegisterPrefab(FarmKeyword.ViewPopup.MessageViewPopup, go => Popup<MessageView>(go));
            Engine.RegisterPrefab(FarmKeyword.ViewPopup.GuideViewPopup, go =>
            {
                Popup<GuideView>(go);
                for (int i = 1; i <= 3; i++) Child(go, "Pages/Page" + i);
            });
            Engine.RegisterPrefab(FarmKeyword.ViewPopup.AutoViewPopup, go =>
            {
                Popup<AutoSpinView>(go);
                Child(go, "Auto").SetActive(false);
                // Board is hidden with its own flag as well as through its hidden parent Auto.
                Child(go, "Auto/Board").SetActive(false);
            });
        }

        /// <summary>The game's root: its manager, model, view, controllers, sound and trial.</summary>
        private static void BuildGame(GameObject go)
        {
            // The wiring order matches Cowboy's root: first the manager's model, view and
            // controller, then each mode controller.
            var manager = go.AddComponent<FarmManager>();
            manager.Model = go.AddComponent<CoreData>();
            manager.View = go.AddComponent<GameView>();
            var controller = go.AddComponent<GameController>();
            manager.Controller = controller;
            manager.MainContainer = Child(go, "Main").transform;
            controller.NormalController = go.AddComponent<NormalController>();
            controller.BonusController = go.AddComponent<BonusController>();
            controller.X2Controller = go.AddComponent<X2Controller>();
            controller.FreeController = go.AddComponent<FreeSpinController>();
            controller.AutoController = go.AddComponent<AutoSpinController>();
            go.AddComponent<SoundManager>();
            // Farm adds only sound and trial managers, with no statistics.
            go.AddComponent<FarmTrialManager>();
        }

        /// <summary>The reels (15 symbol cells, row by row) and the 25 paylines.</summary>
        private static void BuildNormalView(GameObject go)
        {
            var view = go.AddComponent<NormalView>();
            GameObject spin = Child(go, "SpinView");
            // Farm's cells are a flat list from Item1 to Item15 under Items. Their Images are
            // added before the SpinView component.
            for (int i = 1; i <= 15; i++) Child(spin, "Items/Item" + i).AddComponent<Image>();
            view.SpinView = spin.AddComponent<SpinView>();
            // Only the sharp symbol list is set; Farm wires no blur list.
            view.SpinView.ListSprite = Enumerable.Range(1, 11).Select(i => new Sprite { name = "Symbol" + i }).ToList();
            GameObject lines = Child(go, "DrawLine");
            view.DrawLine = lines.AddComponent<DrawLine>();
            GameObject segment = Child(lines, "LineImage");
            view.DrawLine.ImgLine = segment.AddComponent<Image>();
            segment.SetActive(false);
        }

        /// <summary>The bonus round: twelve items to pick and the result box, which shows at the end.</summary>
        private static void BuildBonusView(GameObject go)
        {
            Popup<BonusView>(go);
            // BonusView.EntryCount sets the loop, so the prefab must hold Entry1 up to that count.
            for (int i = 1; i <= BonusView.EntryCount; i++)
            {
                GameObject entry = Child(go, "Entries/Entry" + i);
                entry.AddComponent<Button>();
                // Each entry gets a one-clip animator between its Button and its BonusEntry1.
                Animated(entry, "Entry_Idle");
                entry.AddComponent<BonusEntry1>();
            }
            GameObject result = Child(go, "Result");
            Animated(result, "Result_Idle");
            // The result box uses BonusEntry2 and is saved hidden.
            result.AddComponent<BonusEntry2>();
            result.SetActive(false);
        }

        /// <summary>The big-win, super-win and jackpot overlay, all hidden until a win shows it.</summary>
        private static void BuildEffectView(GameObject go)
        {
            var view = go.AddComponent<EffectView>();
            // Range(0, 10) makes index i hold Number + i, so each digit 0 to 9 sits at its own
            // index.
            view._spriteNumber = Enumerable.Range(0, 10).Select(i => new Sprite { name = "Number" + i }).ToArray();
            Animated(Child(go, "Effect1"), "Effect_Idle", "Effect_BigWin1", "Effect_SuperWin2");
            foreach (string part in new[] { "Effect1", "Effect1/BigWin", "Effect1/SuperWin", "Effect2" }) Child(go, part).SetActive(false);
        }
    }
}
