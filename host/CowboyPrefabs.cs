// The engine's part of the Cowboy game: what its prefabs hold beside their blank art. Each loaded
// placeholder gets the project's scripts with their inspector fields wired, the animators that
// AnimationControl reads, and the active state that the prefab is saved in.
using System.Linq;
using Tortanix.Scripts.Manager.Games.Cowboy;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// Holds one builder per Cowboy prefab name. Popup, Child and Animated are internal so that
    /// FarmPrefabs can call them through its using static directive.
    /// </summary>
    public static class CowboyPrefabs
    {
        /// <summary>
        /// Pairs each prefab name with the builder passed to Engine.RegisterPrefab. The root canvas
        /// uses a literal name, and every other name comes from CowboyConst. Builders that only add
        /// one component are inline lambdas. The two popups with inner parts call Popup first and
        /// then hide those parts, so the saved prefab has both its root and those parts inactive.
        /// </summary>
        public static void Register()
        {
            Engine.RegisterPrefab("CAB_CanvasGame", BuildGame);
            Engine.RegisterPrefab(CowboyConst.NormalViewPrefab, BuildNormalView);
            Engine.RegisterPrefab(CowboyConst.BonusViewPrefab, BuildBonusView);
            Engine.RegisterPrefab(CowboyConst.EffectViewPrefab, BuildEffectView);
            Engine.RegisterPrefab(CowboyConst.GuideViewPrefab, BuildGuideView);
            Engine.RegisterPrefab(CowboyConst.AccumulateViewPrefab, BuildAccumulateView);
            Engine.RegisterPrefab(CowboyConst.MenuViewPrefab, go => go.AddComponent<MenuView>());
            Engine.RegisterPrefab(CowboyConst.HeaderViewPrefab, go => go.AddComponent<HeaderView>());
            Engine.RegisterPrefab(CowboyConst.EffectMinimizePrefab, go => go.AddComponent<Tortanix.Scripts.Manager.Games.EffectMinimize>());
            Engine.RegisterPrefab(CowboyConst.X2ViewPrefab, go => Popup<X2View>(go));
            Engine.RegisterPrefab(CowboyConst.FreeSpinViewPrefab, go => Popup<FreeSpinView>(go));
            Engine.RegisterPrefab(CowboyConst.ChangeBetViewPrefab, go => Popup<ChangeBetView>(go));
            Engine.RegisterPrefab(CowboyConst.MessageViewPrefab, go => Popup<MessageView>(go));
            Engine.RegisterPrefab(CowboyConst.AccumulateResultPrefab, go =>
            {
                Popup<AccumulateResult>(go);
                // The result panel is hidden inside a popup that Popup has already deactivated.
                Child(go, "ResultAfterSpin").SetActive(false);
            });
            Engine.RegisterPrefab(CowboyConst.AutoSpinViewPrefab, go =>
            {
                Popup<AutoSpinView>(go);
                Child(go, "Auto Spin").SetActive(false);
                Child(go, "Auto Setting").SetActive(false);
                // dropdownList sits under Auto Setting but gets its own inactive flag, so it stays
                // off even after Auto Setting is activated.
                Child(go, "Auto Setting/dropdownList").SetActive(false);
            });
        }

        /// <summary>The game's root: its manager, model, view, controllers, sound, trial and statistics.</summary>
        private static void BuildGame(GameObject go)
        {
            // Every part of the game root is a component on this one object: the manager's Model,
            // View and Controller fields point at siblings added here.
            var manager = go.AddComponent<CowboyManager>();
            manager.Model = go.AddComponent<CoreData>();
            manager.View = go.AddComponent<GameView>();
            var controller = go.AddComponent<GameController>();
            manager.Controller = controller;
            // Child throws if the prefab has no "Main" child, so the build fails at once rather
            // than leaving MainContainer null.
            manager.MainContainer = Child(go, "Main").transform;
            // One controller per play mode is added to the root and reached through
            // GameController's fields.
            controller.NormalController = go.AddComponent<NormalController>();
            controller.BonusController = go.AddComponent<BonusController>();
            controller.X2Controller = go.AddComponent<X2Controller>();
            controller.FreeController = go.AddComponent<FreeSpinController>();
            controller.AutoController = go.AddComponent<AutoSpinController>();
            // These three are added without being stored in any field here.
            go.AddComponent<SoundManager>();
            go.AddComponent<CowboyTrialManager>();
            go.AddComponent<StatisticManager>();
        }

        /// <summary>The reels (five columns of three symbol cells) and the 25 paylines.</summary>
        private static void BuildNormalView(GameObject go)
        {
            // NormalView sits on the view root, while its SpinView sits on the SpinView child.
            var view = go.AddComponent<NormalView>();
            GameObject spin = Child(go, "SpinView");
            view.SpinView = spin.AddComponent<SpinView>();
            // Range(1, 11) yields 1 through 11, so index 0 holds Symbol1 and index 10 holds
            // Symbol11. The blur list below keeps the same order.
            view.SpinView.ListSprite = Enumerable.Range(1, 11).Select(i => new Sprite { name = "Symbol" + i }).ToList();
            view.SpinView.ListSpriteBlur = Enumerable.Range(1, 11).Select(i => new Sprite { name = "SymbolBlur" + i }).ToList();
            // Effect hides each column effect and returns the Image it adds.
            view.SpinView.ColumnEffect3 = Effect(spin, "ColumnEffect3");
            view.SpinView.ColumnEffect4 = Effect(spin, "ColumnEffect4");
            view.SpinView.ColumnEffect5 = Effect(spin, "ColumnEffect5");
            view.SpinView.PanelEffectMinigame = Child(spin, "PanelEffectMinigame");
            // Eleven symbol clips plus Item_Idle and Item_Stop01 make 13 clip names, and every
            // reel cell shares them.
            string[] clips = Enumerable.Range(1, 11).Select(i => "Item_Symbol" + i).Concat(new[] { "Item_Idle", "Item_Stop01" }).ToArray();
            // Visits 5 × 3 = 15 cells. For example, column 2 row 3 resolves to
            // ScreenCut/ReelsTable/Column2/Items/3.
            for (int c = 1; c <= 5; c++)
            {
                for (int r = 1; r <= 3; r++)
                {
                    GameObject item = Child(spin, "ScreenCut/ReelsTable/Column" + c + "/Items/" + r);
                    // The cell's Image is added before its Animator and AnimationControl.
                    item.AddComponent<Image>();
                    Animated(item, clips);
                }
                // Each column's blur strip is saved hidden, once per column, outside the row loop.
                Child(spin, "ScreenCut/ReelsTable/Column" + c + "/ItemBlur").SetActive(false);
            }
            GameObject lines = Child(go, "DrawLine");
            view.DrawLine = lines.AddComponent<DrawLine>();
            // Hides Front1 through Front15 under DrawLine.
            for (int i = 1; i <= 15; i++) Child(lines, "Front" + i).SetActive(false);
            GameObject segment = Child(lines, "LineImage");
            view.DrawLine.ImgLine = segment.AddComponent<Image>();
            // The segment keeps its Image in ImgLine but is saved inactive.
            segment.SetActive(false);
        }

        /// <summary>The bonus round: the start frame, three hats, twelve targets and the result.</summary>
        private static void BuildBonusView(GameObject go)
        {
            Popup<BonusView>(go);
            // Hides the three groups first; the children below them are still found and wired
            // while their parents are inactive.
            foreach (string part in new[] { "Hats", "Totals", "ResultTotal" }) Child(go, part).SetActive(false);
            for (int i = 1; i <= 3; i++)
            {
                GameObject hat = Child(go, "Hats/Hat" + i);
                hat.AddComponent<Button>();
                // Gives each hat three clips in this order, with a Button and a BonusHat beside
                // them.
                Animated(hat, "Hat_Idle", "Hat_show", "Hat_close");
                hat.AddComponent<BonusHat>();
                // Each hat's money child is saved hidden.
                Child(hat, "Hat_btn_money").SetActive(false);
            }
            for (int i = 1; i <= 12; i++)
            {
                // Twelve targets sit under Totals/RockBull, each with a Button, a two-clip
                // animator and a BonusRockBull.
                GameObject target = Child(go, "Totals/RockBull/Target" + i);
                target.AddComponent<Button>();
                Animated(target, "Target_Idle", "Target_Shoot");
                target.AddComponent<BonusRockBull>();
            }
            // The frame logo only gets an animator with three clips and no other script.
            Animated(Child(go, "Totals/FrameLogo"), "Frame_Idle", "Frame_Gun", "Frame_Change");
        }

        /// <summary>The big-win, super-win and jackpot overlay, all hidden until a win shows it.</summary>
        private static void BuildEffectView(GameObject go)
        {
            // EffectView is added without Popup, so the overlay's root stays active and only its
            // parts are hidden below.
            go.AddComponent<EffectView>();
            GameObject root = Child(go, "EffectRoot");
            Animated(root, "Effect_Idle", "Effect_Bigwin", "Effect_Superwin");
            // Hides EffectRoot and, separately, its BigWin and SuperWin children, so each keeps
            // its own inactive flag. Jackpot and Bg are hidden as well.
            foreach (string part in new[] { "EffectRoot", "EffectRoot/BigWin", "EffectRoot/SuperWin", "Jackpot", "Bg" }) Child(go, part).SetActive(false);
        }

        /// <summary>The guide: five pages between next, previous and close.</summary>
        private static void BuildGuideView(GameObject go)
        {
            Popup<GuideView>(go);
            // The page path is built from two CowboyConst values, giving Container/Pages/Page1
            // through Page5 for whatever those constants hold. Every page is saved hidden.
            for (int i = 1; i <= 5; i++) Child(go, CowboyConst.GuideContainer + "/" + CowboyConst.GuidePages + "/Page" + i).SetActive(false);
        }

        /// <summary>The accumulate meter, empty, with its info panel and flying effect hidden.</summary>
        private static void BuildAccumulateView(GameObject go)
        {
            go.AddComponent<AccumulateView>();
            // A fillAmount of 0 saves the meter's wheel image empty.
            Child(go, "Wheel").AddComponent<Image>().fillAmount = 0f;
            Child(go, "InfoBtn/InfoPanel").SetActive(false);
            Child(go, "EndEffect").SetActive(false);
        }

        /// <summary>A popup's view, saved hidden: it shows when the game opens it.</summary>
        internal static T Popup<T>(GameObject go) where T : Component
        {
            // The view is added while the object is still active, and then the whole object is
            // deactivated. Every caller in this class discards the returned view.
            T view = go.AddComponent<T>();
            go.SetActive(false);
            return view;
        }

        /// <summary>
        /// Transform.Find takes a slash-separated path relative to parent. With no match it returns
        /// null, so .gameObject throws and a renamed child stops the build.
        /// </summary>
        internal static GameObject Child(GameObject parent, string path)
        {
            return parent.transform.Find(path).gameObject;
        }

        private static Image Effect(GameObject parent, string name)
        {
            // Hides the child and returns the Image it adds, which is stored in the SpinView's
            // effect fields.
            GameObject g = Child(parent, name);
            g.SetActive(false);
            return g.AddComponent<Image>();
        }

        /// <summary>An Animator whose controller holds the named clips, and the AnimationControl that plays them.</summary>
        internal static void Animated(GameObject g, params string[] clips)
        {
            // The controller's clip list holds one blank AnimationClip per name, in the given
            // order. For example, the hat call yields Hat_Idle, Hat_show and Hat_close.
            // AnimationControl is added after the Animator, so the Animator already exists on the
            // object.
            g.AddComponent<Animator>().runtimeAnimatorController = new RuntimeAnimatorController
            {
                animationClips = clips.Select(c => new AnimationClip { name = c }).ToArray(),
            };
            g.AddComponent<AnimationControl>();
        }
    }
}
