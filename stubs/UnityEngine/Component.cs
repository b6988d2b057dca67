// Stand-in for UnityEngine's Component, Transform, RectTransform and Behaviour.
// Transform.Find takes a path; under a placeholder a missing child is made blank.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Component : Object
    {
        private GameObject _gameObject;

        internal void Attach(GameObject g) { _gameObject = g; }
        internal virtual void ResetForCopy(GameObject g) { _gameObject = g; }

        public GameObject gameObject { get { return _gameObject; } }
        public Transform transform { get { return _gameObject.transform; } }
        public override string name { get { return _gameObject.name; } set { _gameObject.name = value; } }

        public T GetComponent<T>() { return _gameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() { return _gameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return _gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return _gameObject.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return _gameObject.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return _gameObject.GetComponentInParent<T>(); }
        public bool CompareTag(string t) { return _gameObject.CompareTag(t); }
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        internal Transform parentRaw;

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Quaternion localRotation { get; set; } = Quaternion.identity;

        internal void CopyPose(Transform t)
        {
            localPosition = t.localPosition; localScale = t.localScale; localRotation = t.localRotation;
        }

        public Transform parent { get { return parentRaw; } set { SetParent(value); } }
        public Transform root { get { Transform t = this; while (t.parentRaw != null) t = t.parentRaw; return t; } }
        public int childCount { get { return children.Count; } }

        public Vector3 position
        {
            // Only the parent's position is added, ignoring its rotation and scale, unlike Unity,
            // where a child's world position goes through the whole parent transform.
            get { return parentRaw == null ? localPosition : parentRaw.position + localPosition; }
            set { localPosition = parentRaw == null ? value : value - parentRaw.position; }
        }
        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
        public Quaternion rotation
        {
            get { return parentRaw == null ? localRotation : parentRaw.rotation * localRotation; }
            set { localRotation = parentRaw == null ? value : Quaternion.Inverse(parentRaw.rotation) * value; }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

        public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }
        public void Translate(Vector3 translation) { localPosition += translation; }

        internal void SetParentRaw(Transform p)
        {
            if (parentRaw != null) parentRaw.children.Remove(this);
            else Engine.Roots.Remove(gameObject);
            parentRaw = p;
            if (p != null) p.children.Add(this);
            else if (!gameObject.destroyed) Engine.Roots.Add(gameObject);
        }

        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == parentRaw) return;
            Vector3 world = position;
            bool wasActive = gameObject.activeInHierarchy;
            SetParentRaw(p);
            // Only the world position is kept, not world rotation or scale, unlike Unity, which
            // keeps all three when worldPositionStays is true.
            if (worldPositionStays) position = world;
            if (!wasActive) gameObject.RunAwakeTree();
        }

        public Transform GetChild(int index) { return children[index]; }
        /// <summary>
        /// A root object always reports index 0 and cannot be reordered, whereas Unity orders root
        /// objects within their scene.
        /// </summary>
        public int GetSiblingIndex() { return parentRaw == null ? 0 : parentRaw.children.IndexOf(this); }
        public void SetSiblingIndex(int index)
        {
            if (parentRaw == null) return;
            List<Transform> list = parentRaw.children;
            list.Remove(this);
            list.Insert(Math.Max(0, Math.Min(index, list.Count)), this);
        }
        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }
        public void SetAsFirstSibling() { SetSiblingIndex(0); }

        /// <summary>Finds a child by name or by a path of names split by '/'.</summary>
        public Transform Find(string n)
        {
            Transform t = this;
            // A string with an empty segment is not a path but one name, such as "/*12*/".
            string[] parts = n.Split('/');
            if (parts.Any(p => p.Length == 0)) parts = new[] { n };
            foreach (string part in parts)
            {
                Transform next = t.children.FirstOrDefault(c => c.name == part);
                if (next == null)
                {
                    if (!t.gameObject.isPlaceholder) return null;
                    GameObject blank = GameObject.Placeholder(part);
                    blank.transform.SetParentRaw(t);
                    next = blank.transform;
                }
                t = next;
            }
            return t;
        }

        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }
        /// <summary>
        /// This is just the local x and y, ignoring anchors and pivot, unlike Unity, where
        /// anchoredPosition is measured from the anchor reference point.
        /// </summary>
        public Vector2 anchoredPosition { get { return localPosition; } set { localPosition = new Vector3(value.x, value.y, localPosition.z); } }
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
    }

    public class Behaviour : Component
    {
        // Stored inverted, so a component made without its constructor still starts enabled.
        private bool _disabled;
        public bool enabled
        {
            get { return !_disabled; }
            set
            {
                if (_disabled == !value) return;
                _disabled = !value;
                if (this is MonoBehaviour mb && gameObject.activeInHierarchy)
                {
                    if (value) mb.Activate(); else mb.Deactivate();
                }
            }
        }
        public bool isActiveAndEnabled { get { return !_disabled && gameObject.activeInHierarchy; } }
    }
}
