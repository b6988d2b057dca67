// Stand-in for UnityEngine.GameObject: a named node with an active flag and components.
// A placeholder (art, prefab or scene content that the source does not hold) makes a blank
// child for each lookup that misses, and adds a component for each GetComponent that misses.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf_ = true;
        internal bool dontDestroy;
        internal bool isPlaceholder;
        /// <summary>A loaded prefab: its scripts sleep until it is instantiated.</summary>
        internal bool isAsset;

        /// <summary>
        /// Any string is accepted as a tag, unlike Unity, which throws when the tag is not defined
        /// in the project's tag list.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true) { }
        internal GameObject(string name, bool asRoot)
        {
            this.name = name;
            var t = new Transform();
            t.Attach(this);
            components.Add(t);
            if (asRoot) Engine.Roots.Add(this);
        }

        /// <summary>A blank object standing for engine content that the source does not hold.</summary>
        public static GameObject Placeholder(string name)
        {
            return new GameObject(name, false) { isPlaceholder = true };
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return activeSelf_; } internal set { activeSelf_ = value; } }
        public bool activeInHierarchy
        {
            get
            {
                if (destroyed) return false;
                for (Transform t = transform; t != null; t = t.parent)
                    if (!t.gameObject.activeSelf_ || t.gameObject.isAsset) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelf_ == value || destroyed) return;
            bool parentActive = transform.parent == null || transform.parent.gameObject.activeInHierarchy;
            if (!value)
            {
                if (parentActive) foreach (GameObject g in SelfAndDescendants().Where(x => x.activeInHierarchy).ToList()) g.SendDisable();
                activeSelf_ = false;
            }
            else
            {
                activeSelf_ = true;
                if (parentActive) RunAwakeTree();
            }
        }

        internal IEnumerable<GameObject> SelfAndDescendants()
        {
            yield return this;
            foreach (Transform c in transform.children.ToArray())
                foreach (GameObject g in c.gameObject.SelfAndDescendants()) yield return g;
        }

        /// <summary>Awake and OnEnable for each active object of the tree, as on activation.</summary>
        internal void RunAwakeTree()
        {
            if (!activeInHierarchy) return;
            foreach (GameObject g in SelfAndDescendants().Where(x => x.activeInHierarchy).ToList())
                foreach (Component c in g.components.ToArray())
                    if (c is MonoBehaviour mb && !mb.destroyed && g.activeInHierarchy) mb.Activate();
        }

        private void SendDisable()
        {
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour mb) mb.Deactivate();
        }

        /// <summary>
        /// A second component of the same type is always allowed here; Unity refuses it when the
        /// type carries DisallowMultipleComponent.
        /// </summary>
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform) || type == typeof(RectTransform))
            {
                if (type == typeof(RectTransform) && !(transform is RectTransform)) SwapToRect();
                return transform;
            }
            // Unity makes components itself; one that declares only constructors with parameters
            // is made without running a constructor, as the engine would not call them.
            var c = type.GetConstructor(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? (Component)Activator.CreateInstance(type, true)
                : (Component)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
            c.Attach(this);
            components.Add(c);
            if (c is MonoBehaviour mb && activeInHierarchy) mb.Activate();
            return c;
        }

        private void SwapToRect()
        {
            Transform old = transform;
            var rt = new RectTransform();
            rt.Attach(this);
            rt.CopyPose(old);
            rt.children.AddRange(old.children);
            foreach (Transform ch in rt.children) ch.parentRaw = rt;
            rt.parentRaw = old.parentRaw;
            if (old.parentRaw != null) old.parentRaw.children[old.parentRaw.children.IndexOf(old)] = rt;
            components[0] = rt;
        }

        internal void RemoveComponent(Component c)
        {
            if (c is MonoBehaviour mb) mb.Kill();
            components.Remove(c);
            c.destroyed = true;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            // Asking for a RectTransform turns the plain Transform into one, so the call never
            // gives null for it, unlike Unity, which returns null on an object without a
            // RectTransform.
            if (type == typeof(RectTransform) && !(transform is RectTransform)) SwapToRect();
            foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
            if (isPlaceholder && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract) return AddComponent(type);
            return null;
        }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            foreach (GameObject g in SelfAndDescendants())
            {
                if (!includeInactive && !g.activeInHierarchy) continue;
                foreach (Component c in g.components) if (c is T t) return t;
            }
            if (isPlaceholder && typeof(Component).IsAssignableFrom(typeof(T)) && !typeof(T).IsAbstract) return (T)(object)AddComponent(typeof(T));
            return default(T);
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return SelfAndDescendants().Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
        }
        public T GetComponentInParent<T>()
        {
            // Inactive parents are searched too, unlike Unity's GetComponentInParent, which by
            // default finds components only on active game objects.
            for (Transform t = transform; t != null; t = t.parent)
                foreach (Component c in t.gameObject.components) if (c is T r) return r;
            return default(T);
        }

        public bool CompareTag(string t) { return tag == t; }

        internal void DestroyTree()
        {
            if (destroyed) return;
            foreach (GameObject g in SelfAndDescendants().ToList())
                if (g.activeInHierarchy) g.SendDisable();
            foreach (GameObject g in SelfAndDescendants().ToList())
            {
                foreach (Component c in g.components.ToArray())
                {
                    if (c is MonoBehaviour mb) mb.Kill();
                    c.destroyed = true;
                }
            }
            foreach (GameObject g in SelfAndDescendants().ToList()) g.destroyed = true;
            transform.SetParentRaw(null);
            Engine.Roots.Remove(this);
        }
    }
}
