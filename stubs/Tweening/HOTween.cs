// Stand-in for Holoville.HOTween: To animates the named property of a target (by reflection)
// over the frame loop, through the shared DG.Tweening tween runner.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
    public enum EaseType
    {
        Linear, EaseInSine, EaseOutSine, EaseInOutSine, EaseInQuad, EaseOutQuad, EaseInOutQuad, EaseInCubic, EaseOutCubic, EaseInOutCubic,
        EaseInQuart, EaseOutQuart, EaseInOutQuart, EaseInQuint, EaseOutQuint, EaseInOutQuint, EaseInExpo, EaseOutExpo, EaseInOutExpo,
        EaseInCirc, EaseOutCirc, EaseInOutCirc, EaseInElastic, EaseOutElastic, EaseInOutElastic, EaseInBack, EaseOutBack, EaseInOutBack,
        EaseInBounce, EaseOutBounce, EaseInOutBounce, AnimationCurve, EaseInStrong, EaseOutStrong, EaseInOutStrong
    }

    public enum LoopType { Restart, Yoyo, YoyoInverse, Incremental }

    public class TweenParms
    {
        internal readonly List<(string name, object value, bool relative)> props = new List<(string, object, bool)>();
        internal int loops = 1;
        internal LoopType loopType;
        internal float delay;
        internal string id;
        internal int intId = -1;

        public TweenParms Prop(string propName, object endVal, bool isRelative) { props.Add((propName, endVal, isRelative)); return this; }
        /// <summary>Loop count (-1 loops without end) and a loop kind given by name: Restart, Yoyo, YoyoInverse or Incremental.</summary>
        public TweenParms Loops(int loops, Enum loopType)
        {
            this.loops = loops;
            Enum.TryParse(loopType.ToString(), out this.loopType);
            return this;
        }
        /// <summary>
        /// The ease type is ignored, so every tween runs linearly, unlike HOTween, which shapes
        /// progress with the chosen ease curve.
        /// </summary>
        public TweenParms Ease(EaseType easeType) { return this; }
        public TweenParms Delay(float delay) { this.delay = delay; return this; }
        public TweenParms Id(string id) { this.id = id; return this; }
        public TweenParms IntId(int intId) { this.intId = intId; return this; }
    }

    public class Tweener : DG.Tweening.Tween
    {
        internal string stringId;
    }

    public static class HOTween
    {
        public static Tweener To(object target, float duration, TweenParms parms)
        {
            var setters = new List<Action<float>>();
            foreach (var (name, value, relative) in parms.props)
            {
                PropertyInfo pi = target.GetType().GetProperty(name);
                if (pi == null) continue;
                object from = pi.GetValue(target);
                object to = value;
                if (relative && from is Vector3 fv && value is Vector3 rv) to = fv + rv;
                setters.Add(p =>
                {
                    if (target is UnityEngine.Object uo && !uo) return;
                    // Only Vector3, float and Color values are interpolated; any other type jumps
                    // straight to its end value once progress reaches 1, whereas HOTween tweens
                    // types such as Vector2 and Quaternion smoothly.
                    if (from is Vector3 a && to is Vector3 b) pi.SetValue(target, Vector3.Lerp(a, b, p));
                    else if (from is float fa && to is float fb) pi.SetValue(target, Mathf.Lerp(fa, fb, p));
                    else if (from is Color ca && to is Color cb) pi.SetValue(target, Color.Lerp(ca, cb, p));
                    else if (p >= 1f) pi.SetValue(target, to);
                });
            }
            // Incremental loops play as Restart here, unlike HOTween, where each Incremental loop
            // adds the change again on top of the last end value.
            var t = new Tweener
            {
                duration = duration,
                delay = parms.delay,
                loops = parms.loops,
                yoyo = parms.loopType == LoopType.Yoyo || parms.loopType == LoopType.YoyoInverse,
                stringId = parms.id,
                intId = parms.intId,
                apply = p => { foreach (Action<float> s in setters) s(p); },
            };
            return DG.Tweening.Tween.Start(t);
        }

        public static int Kill(string id) { return DG.Tweening.Tween.KillWhere(t => t is Tweener h && h.stringId == id); }
        public static int Kill(int intId) { return DG.Tweening.Tween.KillWhere(t => t.intId == intId); }
        public static int Kill(object target) { return DG.Tweening.Tween.KillWhere(t => t.id == target); }
    }
}
