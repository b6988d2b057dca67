// Stand-in for UnityEngine's Object, GameObject and Component: a plain object tree with
// components. Nothing draws. Messages are driven by Engine's frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private string _name;
        internal bool destroyed;

        public virtual string name { get { return _name ?? GetType().Name; } set { _name = value; } }

        /// <summary>
        /// Based on the runtime hash code, which two live objects can share. Unity's instance IDs
        /// are unique per object.
        /// </summary>
        public int GetInstanceID() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool an = ReferenceEquals(a, null) || a.destroyed, bn = ReferenceEquals(b, null) || b.destroyed;
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }
        public override int GetHashCode() { return GetInstanceID(); }
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        internal Object CloneShallow() { return (Object)MemberwiseClone(); }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate((Object)original, parent); }
        /// <summary>
        /// worldPositionStays is ignored, so this behaves as the two-argument overload. In Unity,
        /// true keeps the copy's world position, rotation and scale under the new parent.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Instantiate((Object)original, parent); }
        public static Object Instantiate(Object original, Transform parent)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = GameObjectOf(original);
            if (source == null) return original.CloneShallow();
            GameObject copy = Cloner.Clone(source, parent);
            if (original is GameObject) return copy;
            int index = source.components.IndexOf((Component)original);
            return copy.components[index];
        }

        private static GameObject GameObjectOf(Object o)
        {
            if (o is GameObject g) return g;
            if (o is Component c) return c.gameObject;
            return null;
        }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (obj == null) return;
            if (t > 0f) { Engine.Schedule(t, () => DestroyImmediate(obj)); return; }
            Engine.Post(() => DestroyImmediate(obj));
        }
        public static void DestroyImmediate(Object obj) { DestroyImmediate(obj, false); }
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            if (obj == null) return;
            // A Transform passed here destroys its whole GameObject. Unity refuses to destroy a
            // Transform component and logs an error.
            if (obj is GameObject g) g.DestroyTree();
            else if (obj is Transform tr) tr.gameObject.DestroyTree();
            else if (obj is Component c) c.gameObject.RemoveComponent(c);
            else obj.destroyed = true;
        }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject g = GameObjectOf(target);
            if (g != null) g.transform.root.gameObject.dontDestroy = true;
        }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
        public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }
        public static Object[] FindObjectsOfType(Type type)
        {
            var found = new List<Object>();
            foreach (GameObject root in Engine.Roots.ToArray())
                foreach (GameObject g in root.SelfAndDescendants())
                {
                    if (!g.activeInHierarchy) continue;
                    if (type.IsAssignableFrom(typeof(GameObject))) found.Add(g);
                    foreach (Component c in g.components)
                        if (type.IsInstanceOfType(c) && (!(c is Behaviour b) || b.enabled)) found.Add(c);
                }
            return found.ToArray();
        }
    }

    /// <summary>Copies a GameObject tree and its components, pointing references inside the tree at the copies.</summary>
    internal static class Cloner
    {
        public static GameObject Clone(GameObject source, Transform parent)
        {
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(source, map);
            foreach (var pair in map.ToArray())
                if (pair.Value is Component c && !(c is Transform)) Remap(c, map);
            copy.transform.SetParentRaw(parent);
            copy.name = source.name + "(Clone)";
            copy.RunAwakeTree();
            return copy;
        }

        private static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            var g = new GameObject(source.name, false) { activeSelf = source.activeSelf, isPlaceholder = source.isPlaceholder, tag = source.tag, layer = source.layer };
            map[source] = g;
            Transform st = source.transform;
            g.transform.CopyPose(st);
            map[st] = g.transform;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                Component cc = CopyComponent(c);
                cc.ResetForCopy(g);
                g.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in st.children.ToArray())
            {
                GameObject cg = CopyTree(child.gameObject, map);
                cg.transform.SetParentRaw(g.transform);
            }
            return g;
        }

        /// <summary>
        /// The engine's own components copy all their state. The project's copy what Unity
        /// serializes, public and [SerializeField] fields; the rest start as a new object's.
        /// Listeners added at run time are not copied.
        /// </summary>
        private static Component CopyComponent(Component c)
        {
            Type type = c.GetType();
            Component copy;
            if (type.Assembly == typeof(Object).Assembly)
            {
                copy = (Component)c.CloneShallow();
            }
            else
            {
                copy = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                    ? (Component)Activator.CreateInstance(type, true)
                    : (Component)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
                // Reference-typed fields are copied by reference, so a list, array or serializable
                // class stays shared with the original unless Remap rebuilds it. Unity gives the
                // copy its own serialized data.
                foreach (FieldInfo f in Fields(type))
                    if (f.IsPublic || f.IsDefined(typeof(SerializeField), false))
                        f.SetValue(copy, f.GetValue(c));
            }
            // Every UnityEvent field gets a new empty instance, so listeners set in the Inspector
            // are lost as well. Unity copies persistent listeners to the clone.
            foreach (FieldInfo f in Fields(type))
                if (typeof(Events.UnityEventBase).IsAssignableFrom(f.FieldType) && f.GetValue(c) != null)
                    f.SetValue(copy, Activator.CreateInstance(f.GetValue(c).GetType()));
            return copy;
        }

        private static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly || f.FieldType.IsValueType || f.FieldType == typeof(string)) yield return f;
        }

        private static void Remap(Component c, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in Fields(c.GetType()))
                {
                    object v = f.GetValue(c);
                    if (v is Object o) { if (map.TryGetValue(o, out Object m)) f.SetValue(c, m); }
                    else if (v is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
                    {
                        var na = (Array)a.Clone();
                        for (int i = 0; i < na.Length; i++)
                            if (na.GetValue(i) is Object e && map.TryGetValue(e, out Object m)) na.SetValue(m, i);
                        f.SetValue(c, na);
                    }
                    else if (v is IList list && v.GetType().IsGenericType && typeof(Object).IsAssignableFrom(v.GetType().GetGenericArguments()[0]))
                    {
                        var nl = (IList)Activator.CreateInstance(v.GetType());
                        foreach (object e in list) nl.Add(e is Object eo && map.TryGetValue(eo, out Object m) ? m : e);
                        f.SetValue(c, nl);
                    }
                }
        }
    }
}
