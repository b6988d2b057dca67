// Stand-in tween runner shared by the DOTween and HOTween stand-ins: a tween moves a value
// from its start to its end over its duration, advanced by Engine's frame loop.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { Linear = 1 }

    public class Tween
    {
        private static readonly List<Tween> Running = new List<Tween>();
        private static bool hooked;

        internal float duration, delay, elapsed;
        internal Action<float> apply;
        internal int loops = 1;
        internal bool yoyo;
        internal object id;
        internal int intId = -1;
        public bool IsActive() { return Running.Contains(this); }
        public bool IsComplete { get; private set; }

        internal static T Start<T>(T t) where T : Tween
        {
            if (!hooked) { hooked = true; Engine.Frame += Tick; }
            Running.Add(t);
            if (t.duration <= 0f && t.delay <= 0f) Tick(t, 0f);
            return t;
        }

        private static void Tick()
        {
            foreach (Tween t in Running.ToArray()) Tick(t, Time.deltaTime);
        }

        private static void Tick(Tween t, float dt)
        {
            if (!Running.Contains(t)) return;
            if (t.delay > 0f) { t.delay -= dt; return; }
            t.elapsed += dt;
            float span = Math.Max(t.duration, 1e-6f);
            int cycle = (int)(t.elapsed / span);
            bool finished = t.loops >= 0 && cycle >= Math.Max(1, t.loops);
            float p = finished ? 1f : (t.elapsed - cycle * span) / span;
            if (t.yoyo && (finished ? Math.Max(1, t.loops) - 1 : cycle) % 2 == 1) p = 1f - p;
            try { t.apply(p); } catch (Exception ex) { Debug.LogException(ex); }
            if (finished)
            {
                Running.Remove(t);
                t.IsComplete = true;
            }
        }

        internal static int KillWhere(Func<Tween, bool> match)
        {
            int n = Running.RemoveAll(t => match(t));
            return n;
        }

        public CustomYieldInstruction WaitForCompletion() { return new WaitUntil(() => IsComplete || !IsActive()); }
    }

    public class Tweener : Tween { }

    public static class TweenSettingsExtensions
    {
        /// <summary>
        /// The ease is ignored and tweens always move linearly, unlike DOTween, which applies the
        /// given ease.
        /// </summary>
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { return t; }
    }

    public static class ShortcutExtensions
    {
        private static Tweener To(Transform tr, Func<Vector3> get, Action<Vector3> set, Func<Vector3, Vector3> end, float duration)
        {
            Vector3 from = get(), to = end(from);
            return Tween.Start(new Tweener { duration = duration, id = tr, apply = p => { if (tr) set(Vector3.Lerp(from, to, p)); } });
        }
        /// <summary>
        /// The snapping flag is ignored here, whereas DOTween rounds the tweened values to whole
        /// numbers when it is true.
        /// </summary>
        public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration, bool snapping = false)
        {
            return To(t, () => t.localPosition, v => t.localPosition = v, _ => endValue, duration);
        }
        public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration, bool snapping = false)
        {
            return To(t, () => t.localPosition, v => t.localPosition = v, v => new Vector3(endValue, v.y, v.z), duration);
        }
        public static Tweener DOMoveX(this Transform t, float endValue, float duration, bool snapping = false)
        {
            return To(t, () => t.position, v => t.position = v, v => new Vector3(endValue, v.y, v.z), duration);
        }
    }
}
