// Stand-in for UnityEngine.MonoBehaviour: messages (Awake, OnEnable, Start, Update, LateUpdate,
// OnDisable, OnDestroy) found by name and called by Engine's frame loop; coroutines and Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        private static readonly Dictionary<(Type, string), MethodInfo> Methods = new Dictionary<(Type, string), MethodInfo>();
        internal bool awoken, enabledSent, started;

        internal override void ResetForCopy(GameObject g)
        {
            base.ResetForCopy(g);
            awoken = enabledSent = started = false;
            destroyed = false;
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            lock (Methods)
            {
                if (Methods.TryGetValue((type, name), out MethodInfo m)) return m;
                for (Type t = type; t != null && m == null; t = t.BaseType)
                    foreach (MethodInfo c in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (c.Name == name && c.GetParameters().Length <= 1 && !c.ContainsGenericParameters) { m = c; break; }
                Methods[(type, name)] = m;
                return m;
            }
        }

        internal void CallMessage(string name, object arg = null)
        {
            MethodInfo m = FindMethod(GetType(), name);
            if (m == null) return;
            try
            {
                object result = m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { arg });
                if (result is IEnumerator e && (name == "Start")) StartCoroutine(e);
            }
            catch (TargetInvocationException ex)
            {
                Debug.LogException(ex.InnerException ?? ex);
            }
        }

        internal void Activate()
        {
            if (destroyed) return;
            if (!awoken)
            {
                awoken = true;
                Engine.Register(this);
                CallMessage("Awake");
            }
            if (enabled && !enabledSent && !destroyed && gameObject.activeInHierarchy)
            {
                enabledSent = true;
                CallMessage("OnEnable");
            }
        }

        internal void Deactivate()
        {
            if (enabledSent)
            {
                enabledSent = false;
                CallMessage("OnDisable");
            }
            // Coroutines also stop here when only the behaviour is disabled. Unity stops them when
            // the GameObject goes inactive but lets them keep running on a disabled behaviour.
            if (!gameObject.activeInHierarchy || !enabled) Engine.StopCoroutines(this, null);
        }

        internal void Kill()
        {
            if (destroyed) return;
            Deactivate();
            Engine.StopCoroutines(this, null);
            Engine.CancelInvokes(this, null);
            if (awoken) CallMessage("OnDestroy");
            destroyed = true;
            Engine.Unregister(this);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) return null;
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            return Engine.StartCoroutine(this, routine);
        }
        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.Stop(); }
        public void StopAllCoroutines() { Engine.StopCoroutines(this, null); }

        public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddInvoke(this, methodName, time, repeatRate); }
        public void CancelInvoke() { Engine.CancelInvokes(this, null); }
        public void CancelInvoke(string methodName) { Engine.CancelInvokes(this, methodName); }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal MonoBehaviour owner;
        internal float waitUntil;
        internal Func<bool> waitFor;
        internal bool done;

        internal void Stop() { done = true; }

        /// <summary>Runs the routine to its next wait. Returns false when it has finished.</summary>
        internal bool Advance()
        {
            while (!done)
            {
                if (waitFor != null) { if (!waitFor()) return true; waitFor = null; }
                if (waitUntil > Engine.time) return true;
                if (stack.Count == 0) { done = true; break; }
                IEnumerator top = stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception ex) { Debug.LogException(ex); done = true; break; }
                if (done) break;
                if (!moved) { stack.Pop(); continue; }
                object cur = top.Current;
                if (cur is IEnumerator nested) { stack.Push(nested); continue; }
                if (cur is Coroutine other) { waitFor = () => other.done; continue; }
                if (cur is WaitForSeconds w) { waitUntil = Engine.time + w.seconds; return true; }
                if (cur is CustomYieldInstruction cy) { waitFor = () => !cy.keepWaiting; continue; }
                if (cur is AsyncOperation op) { waitFor = () => op.isDone; continue; }
                // A WaitForEndOfFrame reaches this return like any other unhandled value, so it
                // resumes on the next Advance call. Unity resumes it at the end of the same frame.
                return true;
            }
            return false;
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }
    public sealed class WaitUntil : CustomYieldInstruction
    {
        private readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting { get { return !predicate(); } }
    }
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        /// <summary>
        /// This is a plain event, so a handler added after Complete has run is never called. Unity
        /// calls a handler at once when it is added to an already finished operation.
        /// </summary>
        public event Action<AsyncOperation> completed;
        internal void Complete() { isDone = true; completed?.Invoke(this); }
    }
}
