// The engine's part of the VQZ game: what its prefabs hold beside their blank art. Each loaded
// placeholder gets the project's scripts with their inspector fields wired, the animator that
// AnimationControl reads, and the active state that the prefab is saved in.
using System.Linq;
using Tortanix.Scripts.Manager.Games.VQZ;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// Builds the VQZ prefabs with its own Popup and Child. It builds its one animator inline
    /// rather than through CowboyPrefabs.Animated.
    /// </summary>
    public static class VQZPrefabs
    {
        /// <summary>
        /// Names come from GameViewName, except for the literal root canvas name.
        /// </summary>
        public static void Register()
        {
            Engine.RegisterPrefab("VQZ_CanvasGame", BuildGame);
            Engine.RegisterPrefab(GameViewName.NormalView, BuildNormalView);
            Engine.RegisterPrefab(GameViewName.MenuView, go => go.AddComponent<MenuView>());
            Engine.RegisterPrefab(GameViewName.HeaderView, go => go.AddComponent<HeaderView>());
            Engine.RegisterPrefab(GameViewName.EffectMinimize, go => go.AddComponent<Tortanix.Scripts.Manager.Games.EffectMinimize>());
            Engine.RegisterPrefab(GameViewName.EffectView, BuildEffectView);
            Engine.RegisterPrefab(GameViewName.GuideView, go =>
            {
                Popup<GuideView>(go);
                // Hides Page1 through Page4 under Table/Content.
                for (int i = 1; i <= 4; i++) Child(go, "Table/Content/Page" + i).SetActive(false);
            });
            Engine.RegisterPrefab(GameViewName.BonusView, go =>
            {
                Popup<BonusView>(go);
                // BonusController.Items sets how many items get a Button. No animator is added to
                // them.
                for (int i = 1; i <= BonusController.Items; i++) Child(go, "Items/Item" + i).AddComponent<Button>();
            });
            Engine.RegisterPrefab(GameViewName.ChangeBetView, go =>
            {
                Popup<ChangeBetView>(go);
                // CoreData.MaxLines sets the toggle count, so the prefab must hold Line1 up to
                // that count.
                for (int i = 1; i <= CoreData.MaxLines; i++) Child(go, "Lines/Line" + i).AddComponent<Toggle>();
            });
            Engine.RegisterPrefab(GameViewName.AutoSpinView, go =>
            {
                Popup<AutoSpinView>(go);
                Child(go, "ToggleServer").AddComponent<Toggle>();
                // Adds the two auto-spin toggles by child name.
                Child(go, "ToggleJackpot").AddComponent<Toggle>();
            });
            Engine.RegisterPrefab(GameViewName.X2View, go => Popup<X2View>(go));
            Engine.RegisterPrefab(GameViewName.FreeSpinView, go => Popup<FreeSpinView>(go));
            Engine.RegisterPrefab(GameViewName.MessageView, go => Popup<MessageView>(go));
        }

        /// <summary>The game's root: its manager, model, view, controllers, sound and trial.</summary>
        private static void BuildGame(GameObject go)
        {
            // The wiring matches the other games' roots, with sound and trial but no statistics.
            var manager = go.AddComponent<VQZManager>();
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
            go.AddComponent<VQZTrialManager>();
        }

        /// <summary>The room background, the reels (five columns of three cells) and the 20 paylines.</summary>
        private static void BuildNormalView(GameObject go)
        {
            // The room background is saved hidden.
            Child(go, "BgRoom").SetActive(false);
            GameObject spin = Child(go, "SpinView");
            for (int c = 1; c <= 5; c++)
            {
                // Adds images to 5 × 3 = 15 cells at ScreenCut/ReelsTable/ColumnC/Items/R. Unlike
                // Cowboy, this happens before NormalView and SpinView are added, and no sprite
                // lists or animators are wired.
                for (int r = 1; r <= 3; r++) Child(spin, "ScreenCut/ReelsTable/Column" + c + "/Items/" + r).AddComponent<Image>();
            }
            var view = go.AddComponent<NormalView>();
            view.SpinView = spin.AddComponent<SpinView>();
            GameObject lines = Child(go, "DrawLine");
            view.DrawLine = lines.AddComponent<DrawLine>();
            GameObject segment = Child(lines, "LineImage");
            view.DrawLine.ImgLine = segment.AddComponent<Image>();
            segment.SetActive(false);
        }

        /// <summary>The big-win and jackpot overlay: saved active, with both parts hidden until a win shows them.</summary>
        private static void BuildEffectView(GameObject go)
        {
            go.AddComponent<EffectView>();
            GameObject bigwin = Child(go, "EffectBigwin");
            // Builds the same shape as Animated: one blank clip per name, in the order Idle,
            // anim_Bigwin, anim_Superwin.
            bigwin.AddComponent<Animator>().runtimeAnimatorController = new RuntimeAnimatorController
            {
                animationClips = new[] { "Idle", "anim_Bigwin", "anim_Superwin" }.Select(c => new AnimationClip { name = c }).ToArray(),
            };
            bigwin.AddComponent<AnimationControl>();
            // The big-win part is hidden only after its AnimationControl is added.
            bigwin.SetActive(false);
            Child(go, "EffectJackpot").SetActive(false);
            go.GetComponent<EffectView>()._spriteNumber = Enumerable.Range(0, 10).Select(i => new Sprite { name = "Number" + i }).ToArray();
        }

        private static T Popup<T>(GameObject go) where T : Component
        {
            // Adds the view while the object is active and then deactivates the whole popup. Every
            // caller here discards the result.
            T view = go.AddComponent<T>();
            go.SetActive(false);
            return view;
        }

        private static GameObject Child(GameObject parent, string path)
        {
            // Throws if the path is missing, since Find returns null and .gameObject is then read
            // from null.
            return parent.transform.Find(path).gameObject;
        }
    }
}
