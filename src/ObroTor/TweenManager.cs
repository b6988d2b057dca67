/*
 * Starts HOTween animations on a Transform property chosen by a TWEEN_TYPE value, through one
 * master PlayTween that dozens of convenience overloads feed with defaults. The master first
 * writes endValue into that property. It may record an EffectData in the shared effectCollection,
 * and then asks HOTween to animate the property named by the enum toward value. The same
 * collection is handed to TweenTime on every call, and TweenTime's Update counts those records
 * down. Running tweens are stopped through the string or int identifier they were started with.
 */
using UnityEngine;
using System;
using Holoville.HOTween;

namespace ObroTor
{
    /// <summary>
    /// Keeps one shared effect collection and turns the many overload shapes into a single
    /// HOTween.To call, adding Loops only when a loop type other than NONE is asked for.
    /// </summary>
    public class TweenManager : IMyTween
    {
        /// <summary>
        /// Created when the type is first initialized, and Instance returns this same object each
        /// time. The class still has its implicit public constructor, so other instances can exist,
        /// each with its own effectCollection.
        /// </summary>
        private static TweenManager _instance = new TweenManager();
        /// <summary>
        /// Stays null until the first master PlayTween call, unless a caller assigns it first. The
        /// current object is passed to TweenTime on every play, so assigning a new collection
        /// redirects TweenTime's countdown from the next PlayTween onward.
        /// </summary>
        public EffectCollection effectCollection;
        /// <summary>
        /// Returns the object built at type initialization, so reading it never creates anything.
        /// </summary>
        public static TweenManager Instance
        {
            get
            {
                return _instance;
            }
        }

        /// <summary>
        /// The method every overload forwards to. endValue is written into the target before the
        /// tween is built, and value is what HOTween animates toward over time seconds after delay.
        /// duration goes only into the EffectData record. isLoop decides whether that record is
        /// made, while tweenLoop decides whether HOTween repeats. Example: localScale, endValue
        /// (1,1,1), value (2,2,2), time 0.5, tweenLoop NONE sets the scale to (1,1,1), records an
        /// effect, then scales toward (2,2,2) over half a second without Loops.
        /// </summary>
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, float duration, Vector3 endValue, System.Object value, float time, float delay, EASE_TYPE easeType, int intId, TWEEN_LOOP tweenLoop, int loopTime, bool isSnapping, string id, bool isLoop = true)
        {
            // Creating the collection here, before SetUp and AddEffect, means neither of them ever
            // receives a null collection from this method.
            if (effectCollection == null)
            {
                effectCollection = new EffectCollection();
            }
            // Runs on every play, not once, so TweenTime always holds the collection this manager
            // is currently using. TweenTime.SetUp keeps only the collection argument.
            Singleton<TweenTime>.Instance.SetUp(this, effectCollection);
            EaseType easeType2 = SwitchTween.SwitchEaseType(easeType);
            // The enum member's name is used as the property name HOTween animates on the
            // Transform. Renaming a TWEEN_TYPE member therefore changes which property is tweened.
            string thingChange = tweenType.ToString();

            //resetValue
            ResetValueTransform(target, tweenType, endValue);

            // Despite its name, this flag only controls whether a countdown record is added.
            // Repetition of the tween itself is decided by tweenLoop further down.
            if (isLoop)
            {
                // The record holds the target's GameObject together with the timing and loop
                // settings. The duration given here is the value TweenTime later decrements each
                // frame.
                EffectData effectData = new EffectData(target.gameObject, time, delay, duration, tweenLoop, loopTime);
                effectCollection.AddEffect(effectData);
            }
            // With TWEEN_LOOP.NONE the Loops call is left out entirely, so loopTime has no effect
            // on HOTween in that case.
            if (IsLoop(tweenLoop))
            {
                // Loops gets loopTime as given. Overloads that take no loopTime pass -1 here
                // whenever tweenLoop is not NONE.
                HOTween.To(target, time, new TweenParms()
                                                .Prop(thingChange, value, isSnapping)
                                                .Loops(loopTime, tweenLoop)
                                                .Ease(easeType2)
                                                .Delay(delay)
                                                .Id(id)
                                                .IntId(intId));
            }
            else
            {
                // Same chain as the looping branch minus Loops. The string id and intId are still
                // set so KillTween can find this tween.
                HOTween.To(target, time, new TweenParms()
                                                .Prop(thingChange, value, isSnapping)
                                                .Ease(easeType2)
                                                .Delay(delay)
                                                .Id(id)
                                                .IntId(intId));
            }
        }


        #region kiem tra loop
        /// <summary>
        /// Reports false only for TWEEN_LOOP.NONE, true for any other value. The master PlayTween
        /// calls this private copy, because the explicit interface version below can't be reached
        /// by its simple name inside the class.
        /// </summary>
        private bool IsLoop(TWEEN_LOOP loopType)
        {
            if (loopType == TWEEN_LOOP.NONE)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same rule as the private IsLoop, but callable only through an IMyTween reference.
        /// Editing one of the two leaves the other unchanged.
        /// </summary>
        bool IMyTween.IsLoop(TWEEN_LOOP loopType)
        {
            if (loopType == TWEEN_LOOP.NONE)
            {
                return false;
            }
            return true;
        }
        #endregion
        #region //get set
        /// <summary>
        /// Supplies the current value used as endValue by overloads that take no endValue. Writing
        /// that value back in ResetValueTransform leaves the target as it was.
        /// </summary>
        private Vector3 GetVectorValueTransform(Transform target, TWEEN_TYPE tween_type)
        {
            if (tween_type == TWEEN_TYPE.localPosition)
                return target.localPosition;
            if (tween_type == TWEEN_TYPE.localScale)
                return target.localScale;
            // Rotation is read as local Euler angles in degrees, matching how ResetValueTransform
            // writes it back.
            if (tween_type == TWEEN_TYPE.rotation)
                return target.localEulerAngles;
            if (tween_type == TWEEN_TYPE.position)
                return target.position;
            // Any other TWEEN_TYPE gives zero. ResetValueTransform has no branch for such types,
            // so that zero is never written to the target.
            return Vector3.zero;
        }

        /// <summary>
        /// Sets the Transform property that matches the tween type to endValue; the four checks are
        /// independent ifs. A type outside these four leaves the target untouched.
        /// </summary>
        private void ResetValueTransform(Transform target, TWEEN_TYPE tween_type, Vector3 endValue)
        {
            if (tween_type == TWEEN_TYPE.localPosition)
                target.localPosition = endValue;
            if (tween_type == TWEEN_TYPE.localScale)
                target.localScale = endValue;
            // Rotation is written through localEulerAngles, not Transform.rotation, so endValue is
            // read as local angles in degrees.
            if (tween_type == TWEEN_TYPE.rotation)
                target.localEulerAngles = endValue;
            if (tween_type == TWEEN_TYPE.position)
                target.position = endValue;
        }
        #endregion
        #region override methord

        /// <summary>
        /// Overloads come in pairs. The first of each pair reads the current property value and
        /// reuses it as endValue, so the target doesn't jump. Its partner takes endValue and snaps
        /// the target to it first. Unlisted settings become duration 0, delay 0, LINEAR, intId -1,
        /// NONE, loopTime -1, isSnapping false and id "".
        /// </summary>
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, System.Object value, float second, bool isLoop = true) { Vector3 endValue = GetVectorValueTransform(target, tweenType); PlayTween(target, tweenType, 0, endValue, value, second, 0, EASE_TYPE.LINEAR, -1, TWEEN_LOOP.NONE, -1, false, "", isLoop); }
        /// <summary>
        /// The explicitly passed endValue is written into the target before the tween starts, so
        /// the animation begins from that value instead of from wherever the target was.
        /// </summary>
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, Vector3 endValue, System.Object value, float second, bool isLoop = true) { PlayTween(target, tweenType, 0, endValue, value, second, 0, EASE_TYPE.LINEAR, -1, TWEEN_LOOP.NONE, -1, false, "", isLoop); }
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, System.Object value, float second, string id, bool isLoop = true) { Vector3 endValue = GetVectorValueTransform(target, tweenType); PlayTween(target, tweenType, 0, endValue, value, second, 0, EASE_TYPE.LINEAR, -1, TWEEN_LOOP.NONE, -1, false, id, isLoop); }
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, Vector3 endValue, System.Object value, float second, string id, bool isLoop = true) { PlayTween(target, tweenType, 0, endValue, value, second, 0, EASE_TYPE.LINEAR, -1, TWEEN_LOOP.NONE, -1, false, id, isLoop); }
        /// <summary>
        /// With an int argument in this position, C# picks this intId overload over the float delay
        /// one, because int to int is the better conversion. Write a delay as 3f, not 3.
        /// </summary>
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, System.Object value, float second, int intId, bool isLoop = true) { Vector3 endValue = GetVectorValueTransform(target, tweenType); PlayTween(target, tweenType, 0, endValue, value, second, 0, EASE_TYPE.LINEAR, intId, TWEEN_LOOP.NONE, -1, false, "", isLoop); }
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, Vector3 endValue, System.Object value, float second, int intId, bool isLoop = true) { PlayTween(target, tweenType, 0, endValue, value, second, 0, EASE_TYPE.LINEAR, intId, TWEEN_LOOP.NONE, -1, false, "", isLoop); }
        /// <summary>
        /// A float literal here binds to delay, so the tween waits that many seconds before
        /// starting.
        /// </summary>
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, System.Object value, float second, float delay, bool isLoop = true) { Vector3 endValue = GetVectorValueTransform(target, tweenType); PlayTween(target, tweenType, 0, endValue, value, second, delay, EASE_TYPE.LINEAR, -1, TWEEN_LOOP.NONE, -1, false, "", isLoop); }
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, Vector3 endValue, System.Object value, float second, float delay, bool isLoop = true) { PlayTween(target, tweenType, 0, endValue, value, second, delay, EASE_TYPE.LINEAR, -1, TWEEN_LOOP.NONE, -1, false, "", isLoop); }
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, System.Object value, float second, float delay, string id, bool isLoop = true) { Vector3 endValue = GetVectorValueTransform(target, tweenType); PlayTween(target, tweenType, 0, endValue, value, second, delay, EASE_TYPE.LINEAR, -1, TWEEN_LOOP.NONE, -1, false, id, isLoop); }
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, Vector3 endValue, System.Object value, float second, float delay, string id, bool isLoop = true) { PlayTween(target, tweenType, 0, endValue, value, second, delay, EASE_TYPE.LINEAR, -1, TWEEN_LOOP.NONE, -1, false, id, isLoop); }
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, System.Object value, float second, float delay, int intId, bool isLoop = true) { Vector3 endValue = GetVectorValueTransform(target, tweenType); PlayTween(target, tweenType, 0, endValue, value, second, delay, EASE_TYPE.LINEAR, intId, TWEEN_LOOP.NONE, -1, false, "", isLoop); }
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, Vector3 endValue, System.Object value, float second, float delay, int intId, bool isLoop = true) { PlayTween(target, tweenType, 0, endValue, value, second, delay, EASE_TYPE.LINEAR, intId, TWEEN_LOOP.NONE, -1, false, "", isLoop); }
        /// <summary>
        /// The ease type replaces the LINEAR default that the overloads without an ease parameter
        /// pass.
        /// </summary>
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, System.Object value, float second, EASE_TYPE easeType, bool isLoop = true) { Vector3 endValue = GetVectorValueTransform(target, tweenType); PlayTween(target, tweenType, 0, endValue, value, second, 0, easeType, -1, TWEEN_LOOP.NONE, -1, false, "", isLoop); }
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, Vector3 endValue, System.Object value, float second, EASE_TYPE easeType, bool isLoop = true) { PlayTween(target, tweenType, 0, endValue, value, second, 0, easeType, -1, TWEEN_LOOP.NONE, -1, false, "", isLoop); }
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, System.Object value, float second, EASE_TYPE easeType, string id, bool isLoop = true) { Vector3 endValue = GetVectorValueTransform(target, tweenType); PlayTween(target, tweenType, 0, endValue, value, second, 0, easeType, -1, TWEEN_LOOP.NONE, -1, false, id, isLoop); }
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, Vector3 endValue, System.Object value, float second, EASE_TYPE easeType, string id, bool isLoop = true) { PlayTween(target, tweenType, 0, endValue, value, second, 0, easeType, -1, TWEEN_LOOP.NONE, -1, false, id, isLoop); }
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, System.Object value, float second, EASE_TYPE easeType, int intId, bool isLoop = true) { Vector3 endValue = GetVectorValueTransform(target, tweenType); PlayTween(target, tweenType, 0, endValue, value, second, 0, easeType, intId, TWEEN_LOOP.NONE, -1, false, "", isLoop); }
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, Vector3 endValue, System.Object value, float second, EASE_TYPE easeType, int intId, bool isLoop = true) { PlayTween(target, tweenType, 0, endValue, value, second, 0, easeType, intId, TWEEN_LOOP.NONE, -1, false, "", isLoop); }
        /// <summary>
        /// The ease-then-delay argument order exists only in this pair. Overloads that also take an
        /// id, intId or loop type expect delay before ease.
        /// </summary>
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, System.Object value, float second, EASE_TYPE easeType, float delay, bool isLoop = true) { Vector3 endValue = GetVectorValueTransform(target, tweenType); PlayTween(target, tweenType, 0, endValue, value, second, delay, easeType, -1, TWEEN_LOOP.NONE, -1, false, "", isLoop); }
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, Vector3 endValue, System.Object value, float second, EASE_TYPE easeType, float delay, bool isLoop = true) { PlayTween(target, tweenType, 0, endValue, value, second, delay, easeType, -1, TWEEN_LOOP.NONE, -1, false, "", isLoop); }
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, System.Object value, float second, float delay, EASE_TYPE easeType, string id, bool isLoop = true) { Vector3 endValue = GetVectorValueTransform(target, tweenType); PlayTween(target, tweenType, 0, endValue, value, second, delay, easeType, -1, TWEEN_LOOP.NONE, -1, false, id, isLoop); }
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, Vector3 endValue, System.Object value, float second, float delay, EASE_TYPE easeType, string id, bool isLoop = true) { PlayTween(target, tweenType, 0, endValue, value, second, delay, easeType, -1, TWEEN_LOOP.NONE, -1, false, id, isLoop); }
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, System.Object value, float second, float delay, EASE_TYPE easeType, int intId, bool isLoop = true) { Vector3 endValue = GetVectorValueTransform(target, tweenType); PlayTween(target, tweenType, 0, endValue, value, second, delay, easeType, intId, TWEEN_LOOP.NONE, -1, false, "", isLoop); }
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, Vector3 endValue, System.Object value, float second, float delay, EASE_TYPE easeType, int intId, bool isLoop = true) { PlayTween(target, tweenType, 0, endValue, value, second, delay, easeType, intId, TWEEN_LOOP.NONE, -1, false, "", isLoop); }
        /// <summary>
        /// No loopTime is taken here, so -1 is what reaches Loops whenever tweenLoop is not NONE.
        /// </summary>
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, System.Object value, float second, TWEEN_LOOP tweenLoop, bool isLoop = true) { Vector3 endValue = GetVectorValueTransform(target, tweenType); PlayTween(target, tweenType, 0, endValue, value, second, 0, EASE_TYPE.LINEAR, -1, tweenLoop, -1, false, "", isLoop); }
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, Vector3 endValue, System.Object value, float second, TWEEN_LOOP tweenLoop, bool isLoop = true) { PlayTween(target, tweenType, 0, endValue, value, second, 0, EASE_TYPE.LINEAR, -1, tweenLoop, -1, false, "", isLoop); }
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, System.Object value, float second, TWEEN_LOOP tweenLoop, string id, bool isLoop = true) { Vector3 endValue = GetVectorValueTransform(target, tweenType); PlayTween(target, tweenType, 0, endValue, value, second, 0, EASE_TYPE.LINEAR, -1, tweenLoop, -1, false, id, isLoop); }
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, Vector3 endValue, System.Object value, float second, TWEEN_LOOP tweenLoop, string id, bool isLoop = true) { PlayTween(target, tweenType, 0, endValue, value, second, 0, EASE_TYPE.LINEAR, -1, tweenLoop, -1, false, id, isLoop); }
        /// <summary>
        /// intId comes before the loop type in this group. Swapping them selects a different
        /// overload or fails to compile.
        /// </summary>
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, System.Object value, float second, int intId, TWEEN_LOOP tweenLoop, bool isLoop = true) { Vector3 endValue = GetVectorValueTransform(target, tweenType); PlayTween(target, tweenType, 0, endValue, value, second, 0, EASE_TYPE.LINEAR, intId, tweenLoop, -1, false, "", isLoop); }
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, Vector3 endValue, System.Object value, float second, int intId, TWEEN_LOOP tweenLoop, bool isLoop = true) { PlayTween(target, tweenType, 0, endValue, value, second, 0, EASE_TYPE.LINEAR, intId, tweenLoop, -1, false, "", isLoop); }
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, System.Object value, float second, float delay, TWEEN_LOOP tweenLoop, bool isLoop = true) { Vector3 endValue = GetVectorValueTransform(target, tweenType); PlayTween(target, tweenType, 0, endValue, value, second, delay, EASE_TYPE.LINEAR, -1, tweenLoop, -1, false, "", isLoop); }
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, Vector3 endValue, System.Object value, float second, float delay, TWEEN_LOOP tweenLoop, bool isLoop = true) { PlayTween(target, tweenType, 0, endValue, value, second, delay, EASE_TYPE.LINEAR, -1, tweenLoop, -1, false, "", isLoop); }
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, System.Object value, float second, float delay, TWEEN_LOOP tweenLoop, string id, bool isLoop = true) { Vector3 endValue = GetVectorValueTransform(target, tweenType); PlayTween(target, tweenType, 0, endValue, value, second, delay, EASE_TYPE.LINEAR, -1, tweenLoop, -1, false, id, isLoop); }
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, Vector3 endValue, System.Object value, float second, float delay, TWEEN_LOOP tweenLoop, string id, bool isLoop = true) { PlayTween(target, tweenType, 0, endValue, value, second, delay, EASE_TYPE.LINEAR, -1, tweenLoop, -1, false, id, isLoop); }
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, System.Object value, float second, float delay, int intId, TWEEN_LOOP tweenLoop, bool isLoop = true) { Vector3 endValue = GetVectorValueTransform(target, tweenType); PlayTween(target, tweenType, 0, endValue, value, second, delay, EASE_TYPE.LINEAR, intId, tweenLoop, -1, false, "", isLoop); }
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, Vector3 endValue, System.Object value, float second, float delay, int intId, TWEEN_LOOP tweenLoop, bool isLoop = true) { PlayTween(target, tweenType, 0, endValue, value, second, delay, EASE_TYPE.LINEAR, intId, tweenLoop, -1, false, "", isLoop); }
        /// <summary>
        /// Ease and loop type are set together while delay stays 0 and intId stays -1.
        /// </summary>
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, System.Object value, float second, EASE_TYPE easeType, TWEEN_LOOP tweenLoop, bool isLoop = true) { Vector3 endValue = GetVectorValueTransform(target, tweenType); PlayTween(target, tweenType, 0, endValue, value, second, 0, easeType, -1, tweenLoop, -1, false, "", isLoop); }
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, Vector3 endValue, System.Object value, float second, EASE_TYPE easeType, TWEEN_LOOP tweenLoop, bool isLoop = true) { PlayTween(target, tweenType, 0, endValue, value, second, 0, easeType, -1, tweenLoop, -1, false, "", isLoop); }
        /// <summary>
        /// Unlike its neighbours, this overload takes HOTween's own EaseType and casts it to
        /// EASE_TYPE. The enum cast keeps the underlying numeric value, and SwitchEaseType then
        /// maps it back.
        /// </summary>
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, System.Object value, float second, Holoville.HOTween.EaseType easeType, TWEEN_LOOP tweenLoop, string id, bool isLoop = true) { Vector3 endValue = GetVectorValueTransform(target, tweenType); PlayTween(target, tweenType, 0, endValue, value, second, 0, (EASE_TYPE)easeType, -1, tweenLoop, -1, false, id, isLoop); }
        /// <summary>
        /// This partner takes EASE_TYPE, so the two members of this pair don't accept the same ease
        /// argument type.
        /// </summary>
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, Vector3 endValue, System.Object value, float second, EASE_TYPE easeType, TWEEN_LOOP tweenLoop, string id, bool isLoop = true) { PlayTween(target, tweenType, 0, endValue, value, second, 0, easeType, -1, tweenLoop, -1, false, id, isLoop); }
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, System.Object value, float second, EASE_TYPE easeType, int intId, TWEEN_LOOP tweenLoop, bool isLoop = true) { Vector3 endValue = GetVectorValueTransform(target, tweenType); PlayTween(target, tweenType, 0, endValue, value, second, 0, easeType, intId, tweenLoop, -1, false, "", isLoop); }
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, Vector3 endValue, System.Object value, float second, EASE_TYPE easeType, int intId, TWEEN_LOOP tweenLoop, bool isLoop = true) { PlayTween(target, tweenType, 0, endValue, value, second, 0, easeType, intId, tweenLoop, -1, false, "", isLoop); }
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, System.Object value, float second, float delay, EASE_TYPE easeType, TWEEN_LOOP tweenLoop, bool isLoop = true) { Vector3 endValue = GetVectorValueTransform(target, tweenType); PlayTween(target, tweenType, 0, endValue, value, second, delay, easeType, -1, tweenLoop, -1, false, "", isLoop); }
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, Vector3 endValue, System.Object value, float second, float delay, EASE_TYPE easeType, TWEEN_LOOP tweenLoop, bool isLoop = true) { PlayTween(target, tweenType, 0, endValue, value, second, delay, easeType, -1, tweenLoop, -1, false, "", isLoop); }
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, System.Object value, float second, float delay, EASE_TYPE easeType, TWEEN_LOOP tweenLoop, string id, bool isLoop = true) { Vector3 endValue = GetVectorValueTransform(target, tweenType); PlayTween(target, tweenType, 0, endValue, value, second, delay, easeType, -1, tweenLoop, -1, false, id, isLoop); }
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, Vector3 endValue, System.Object value, float second, float delay, EASE_TYPE easeType, TWEEN_LOOP tweenLoop, string id, bool isLoop = true) { PlayTween(target, tweenType, 0, endValue, value, second, delay, easeType, -1, tweenLoop, -1, false, id, isLoop); }
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, System.Object value, float second, float delay, EASE_TYPE easeType, int intId, TWEEN_LOOP tweenLoop, bool isLoop = true) { Vector3 endValue = GetVectorValueTransform(target, tweenType); PlayTween(target, tweenType, 0, endValue, value, second, delay, easeType, intId, tweenLoop, -1, false, "", isLoop); }
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, Vector3 endValue, System.Object value, float second, float delay, EASE_TYPE easeType, int intId, TWEEN_LOOP tweenLoop, bool isLoop = true) { PlayTween(target, tweenType, 0, endValue, value, second, delay, easeType, intId, tweenLoop, -1, false, "", isLoop); }
        /// <summary>
        /// Only from here on do overloads pass a caller-chosen loopTime. Earlier loop overloads fix
        /// it at -1.
        /// </summary>
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, System.Object value, float second, TWEEN_LOOP tweenLoop, int loopTime, bool isLoop = true) { Vector3 endValue = GetVectorValueTransform(target, tweenType); PlayTween(target, tweenType, 0, endValue, value, second, 0, EASE_TYPE.LINEAR, -1, tweenLoop, loopTime, false, "", isLoop); }
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, Vector3 endValue, System.Object value, float second, TWEEN_LOOP tweenLoop, int loopTime, bool isLoop = true) { PlayTween(target, tweenType, 0, endValue, value, second, 0, EASE_TYPE.LINEAR, -1, tweenLoop, loopTime, false, "", isLoop); }
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, System.Object value, float second, TWEEN_LOOP tweenLoop, int loopTime, string id, bool isLoop = true) { Vector3 endValue = GetVectorValueTransform(target, tweenType); PlayTween(target, tweenType, 0, endValue, value, second, 0, EASE_TYPE.LINEAR, -1, tweenLoop, loopTime, false, id, isLoop); }
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, Vector3 endValue, System.Object value, float second, TWEEN_LOOP tweenLoop, int loopTime, string id, bool isLoop = true) { PlayTween(target, tweenType, 0, endValue, value, second, 0, EASE_TYPE.LINEAR, -1, tweenLoop, loopTime, false, id, isLoop); }
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, System.Object value, float second, int intId, TWEEN_LOOP tweenLoop, int loopTime, bool isLoop = true) { Vector3 endValue = GetVectorValueTransform(target, tweenType); PlayTween(target, tweenType, 0, endValue, value, second, 0, EASE_TYPE.LINEAR, intId, tweenLoop, loopTime, false, "", isLoop); }
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, Vector3 endValue, System.Object value, float second, int intId, TWEEN_LOOP tweenLoop, int loopTime, bool isLoop = true) { PlayTween(target, tweenType, 0, endValue, value, second, 0, EASE_TYPE.LINEAR, intId, tweenLoop, loopTime, false, "", isLoop); }
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, System.Object value, float second, float delay, TWEEN_LOOP tweenLoop, int loopTime, bool isLoop = true) { Vector3 endValue = GetVectorValueTransform(target, tweenType); PlayTween(target, tweenType, 0, endValue, value, second, delay, EASE_TYPE.LINEAR, -1, tweenLoop, loopTime, false, "", isLoop); }
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, Vector3 endValue, System.Object value, float second, float delay, TWEEN_LOOP tweenLoop, int loopTime, bool isLoop = true) { PlayTween(target, tweenType, 0, endValue, value, second, delay, EASE_TYPE.LINEAR, -1, tweenLoop, loopTime, false, "", isLoop); }
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, System.Object value, float second, float delay, TWEEN_LOOP tweenLoop, int loopTime, string id, bool isLoop = true) { Vector3 endValue = GetVectorValueTransform(target, tweenType); PlayTween(target, tweenType, 0, endValue, value, second, delay, EASE_TYPE.LINEAR, -1, tweenLoop, loopTime, false, id, isLoop); }
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, Vector3 endValue, System.Object value, float second, float delay, TWEEN_LOOP tweenLoop, int loopTime, string id, bool isLoop = true) { PlayTween(target, tweenType, 0, endValue, value, second, delay, EASE_TYPE.LINEAR, -1, tweenLoop, loopTime, false, id, isLoop); }
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, System.Object value, float second, float delay, int intId, TWEEN_LOOP tweenLoop, int loopTime, bool isLoop = true) { Vector3 endValue = GetVectorValueTransform(target, tweenType); PlayTween(target, tweenType, 0, endValue, value, second, delay, EASE_TYPE.LINEAR, intId, tweenLoop, loopTime, false, "", isLoop); }
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, Vector3 endValue, System.Object value, float second, float delay, int intId, TWEEN_LOOP tweenLoop, int loopTime, bool isLoop = true) { PlayTween(target, tweenType, 0, endValue, value, second, delay, EASE_TYPE.LINEAR, intId, tweenLoop, loopTime, false, "", isLoop); }
        /// <summary>
        /// Combines ease, loop type and loopTime, with delay 0 and no intId.
        /// </summary>
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, System.Object value, float second, EASE_TYPE easeType, TWEEN_LOOP tweenLoop, int loopTime, bool isLoop = true) { Vector3 endValue = GetVectorValueTransform(target, tweenType); PlayTween(target, tweenType, 0, endValue, value, second, 0, easeType, -1, tweenLoop, loopTime, false, "", isLoop); }
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, Vector3 endValue, System.Object value, float second, EASE_TYPE easeType, TWEEN_LOOP tweenLoop, int loopTime, bool isLoop = true) { PlayTween(target, tweenType, 0, endValue, value, second, 0, easeType, -1, tweenLoop, loopTime, false, "", isLoop); }
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, System.Object value, float second, EASE_TYPE easeType, TWEEN_LOOP tweenLoop, int loopTime, string id, bool isLoop = true) { Vector3 endValue = GetVectorValueTransform(target, tweenType); PlayTween(target, tweenType, 0, endValue, value, second, 0, easeType, -1, tweenLoop, loopTime, false, id, isLoop); }
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, Vector3 endValue, System.Object value, float second, EASE_TYPE easeType, TWEEN_LOOP tweenLoop, int loopTime, string id, bool isLoop = true) { PlayTween(target, tweenType, 0, endValue, value, second, 0, easeType, -1, tweenLoop, loopTime, false, id, isLoop); }
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, System.Object value, float second, EASE_TYPE easeType, int intId, TWEEN_LOOP tweenLoop, int loopTime, bool isLoop = true) { Vector3 endValue = GetVectorValueTransform(target, tweenType); PlayTween(target, tweenType, 0, endValue, value, second, 0, easeType, intId, tweenLoop, loopTime, false, "", isLoop); }
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, Vector3 endValue, System.Object value, float second, EASE_TYPE easeType, int intId, TWEEN_LOOP tweenLoop, int loopTime, bool isLoop = true) { PlayTween(target, tweenType, 0, endValue, value, second, 0, easeType, intId, tweenLoop, loopTime, false, "", isLoop); }
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, System.Object value, float second, float delay, EASE_TYPE easeType, TWEEN_LOOP tweenLoop, int loopTime, bool isLoop = true) { Vector3 endValue = GetVectorValueTransform(target, tweenType); PlayTween(target, tweenType, 0, endValue, value, second, delay, easeType, -1, tweenLoop, loopTime, false, "", isLoop); }
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, Vector3 endValue, System.Object value, float second, float delay, EASE_TYPE easeType, TWEEN_LOOP tweenLoop, int loopTime, bool isLoop = true) { PlayTween(target, tweenType, 0, endValue, value, second, delay, easeType, -1, tweenLoop, loopTime, false, "", isLoop); }
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, System.Object value, float second, float delay, EASE_TYPE easeType, TWEEN_LOOP tweenLoop, int loopTime, string id, bool isLoop = true) { Vector3 endValue = GetVectorValueTransform(target, tweenType); PlayTween(target, tweenType, 0, endValue, value, second, delay, easeType, -1, tweenLoop, loopTime, false, id, isLoop); }
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, Vector3 endValue, System.Object value, float second, float delay, EASE_TYPE easeType, TWEEN_LOOP tweenLoop, int loopTime, string id, bool isLoop = true) { PlayTween(target, tweenType, 0, endValue, value, second, delay, easeType, -1, tweenLoop, loopTime, false, id, isLoop); }
        /// <summary>
        /// The fullest convenience form still fixes duration at 0 and isSnapping at false.
        /// </summary>
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, System.Object value, float second, float delay, EASE_TYPE easeType, int intId, TWEEN_LOOP tweenLoop, int loopTime, bool isLoop = true) { Vector3 endValue = GetVectorValueTransform(target, tweenType); PlayTween(target, tweenType, 0, endValue, value, second, delay, easeType, intId, tweenLoop, loopTime, false, "", isLoop); }
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, Vector3 endValue, System.Object value, float second, float delay, EASE_TYPE easeType, int intId, TWEEN_LOOP tweenLoop, int loopTime, bool isLoop = true) { PlayTween(target, tweenType, 0, endValue, value, second, delay, easeType, intId, tweenLoop, loopTime, false, "", isLoop); }
        /// <summary>
        /// One of only three overloads that pass a nonzero duration into the EffectData record. The
        /// others send 0.
        /// </summary>
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, float duration, Vector3 endValue, System.Object value, float time, float delay, bool isLoop = true) { PlayTween(target, tweenType, duration, endValue, value, time, delay, EASE_TYPE.LINEAR, -1, TWEEN_LOOP.NONE, -1, false, "", isLoop); }
        /// <summary>
        /// Same as the previous overload with delay fixed at 0.
        /// </summary>
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, float duration, Vector3 endValue, System.Object value, float time, bool isLoop = true) { PlayTween(target, tweenType, duration, endValue, value, time, 0, EASE_TYPE.LINEAR, -1, TWEEN_LOOP.NONE, -1, false, "", isLoop); }
        /// <summary>
        /// Reads the current value as endValue like the paired overloads, but also takes a record
        /// duration and loop settings.
        /// </summary>
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, float duration, System.Object value, float time, TWEEN_LOOP tweenLoop, int loopTime, bool isLoop = true) { Vector3 endValue = GetVectorValueTransform(target, tweenType); PlayTween(target, tweenType, duration, endValue, value, time, 0, EASE_TYPE.LINEAR, -1, tweenLoop, loopTime, false, "", isLoop); }
        public void PlayTween(Transform target, TWEEN_TYPE tweenType, System.Object value, float second, EASE_TYPE easeType, TWEEN_LOOP tweenLoop, string id, bool isLoop = true) { }
        #endregion

        #region kill tween
        /// <summary>
        /// Stops tweens registered under this string. Tweens started without an id were given "",
        /// so that value doesn't single out one tween. The EffectData record in effectCollection
        /// stays where it is.
        /// </summary>
        public void KillTween(string id) { HOTween.Kill(id); }
        /// <summary>
        /// Same as the string form for intId. Convenience overloads without an intId register -1.
        /// </summary>
        public void KillTween(int intId) { HOTween.Kill(intId); }
        #endregion
    }
}
