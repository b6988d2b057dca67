using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Tortanix.Scripts.Managers
{
    /// <summary>
    /// A scrolling list: Init puts one TElem row under the content object for each TData, made
    /// from the row prefab and filled by LoadContent. Rows are kept, so the next Init refills them
    /// and hides those it does not need. With a second prefab, every second row is made from it.
    /// </summary>
    public abstract class ScrollRectListHelper<TElem, TData> : MonoBehaviour where TElem : Component
    {
        private Transform _content;
        private readonly List<string> _elementPaths = new List<string>();
        private readonly List<TElem> _elements = new List<TElem>();

        /// <summary>
        /// Rows under contentPath, a path from this object, made from elementPath and
        /// secondElementPath in turn.
        /// </summary>
        protected void CreateScrollRectUI(string contentPath, string elementPath, string secondElementPath)
        {
            _content = transform.Find(contentPath);
            SetElementPaths(elementPath, secondElementPath);
        }

        /// <summary>
        /// Rows under contentPath, made from elementPath, and from secondElementPath in turn unless
        /// it is empty. The button at closePath hides the list.
        /// </summary>
        protected void CreateScrollRectUI(string elementPath, string contentPath, string closePath, string secondElementPath)
        {
            _content = transform.Find(contentPath);
            SetElementPaths(elementPath, secondElementPath);
            transform.Find(closePath).GetComponent<Button>().onClick.AddListener(() => gameObject.SetActive(false));
        }

        private void SetElementPaths(string elementPath, string secondElementPath)
        {
            _elementPaths.Clear();
            _elementPaths.Add(elementPath);
            if (!string.IsNullOrEmpty(secondElementPath))
            {
                _elementPaths.Add(secondElementPath);
            }
        }

        public abstract void LoadContent(TElem element, TData data);

        /// <summary>
        /// Shows one row for each item, in order; null shows none.
        /// </summary>
        public void Init(List<TData> list)
        {
            int count = list == null ? 0 : list.Count;
            for (int i = 0; i < count; i++)
            {
                if (i == _elements.Count)
                {
                    string path = _elementPaths[i % _elementPaths.Count];
                    _elements.Add(BDontDestroySingleton<ResourcesManager>.Instance.LoadGameObject<TElem>(_content, path));
                }
                _elements[i].gameObject.SetActive(true);
                LoadContent(_elements[i], list[i]);
            }
            for (int i = count; i < _elements.Count; i++)
            {
                _elements[i].gameObject.SetActive(false);
            }
        }
    }
}
