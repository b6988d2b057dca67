/*
 * A paged help panel that lives under a "Table" child. Init caches the container, collects each
 * child of "Content" as a page and wires the previous, next and close buttons. Show and ShowPage
 * reveal one page at a time, and the buttons step through the pages with wraparound. _pagCurrent
 * is the zero-based index that every navigation method reads and writes. Init must run before any
 * other method, because the others use the cached objects and the page list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Tortanix.Scripts.Manager.Games.VQZ
{
    public class GuideView : VQZBehaviour
    {
        private GameObject _containerTable;
        private GameObject _containerContent;
        private Button _prevButton;
        private Button _nextButton;
        private Button _closeButton;
        /// <summary>
        /// Zero-based index of the visible page. ShowPage sets it from a one-based number, and the
        /// button handlers move it.
        /// </summary>
        private int _pagCurrent;

        [SerializeField]
        private List<GameObject> _pages = new List<GameObject>();

        public void Init()
        {
            _containerTable = transform.Find("Table").gameObject;
            _containerContent = _containerTable.transform.Find("Content").gameObject;
            _prevButton = _containerTable.transform.Find("PrevButton").GetComponent<Button>();
            _nextButton = _containerTable.transform.Find("NextButton").GetComponent<Button>();
            _closeButton = _containerTable.transform.Find("CloseButton").GetComponent<Button>();
            // Pages are appended after any entries already assigned in the inspector, so page
            // numbers count from the start of the whole list.
            foreach (Transform page in _containerContent.transform)
            {
                _pages.Add(page.gameObject);
            }

            _prevButton.onClick.AddListener(OnPreviousButton);
            _nextButton.onClick.AddListener(OnNextButton);
            _closeButton.onClick.AddListener(OnCloseButton);
        }

        public GameObject Container { get { return _containerTable; } }

        public void Show()
        {
            // The component's own object is activated too, so the guide can be opened after its
            // root was switched off.
            gameObject.SetActive(true);
             _containerTable.gameObject.SetActive(true);
             // Always reopens on the first page (index 0), not on the page last viewed.
             ShowPage(1);
        }

        public void Hide()
        {
            // Only the table is deactivated, so Show can reopen it without Init. The close button
            // does the same thing.
            _containerTable.SetActive(false);
        }

        private void HideAllPage()
        {
            for (int i = 0; i < _pages.Count; i++)
            {
                _pages[i].SetActive(false);
            }
        }

        public void ShowPage(int pagIndex)
        {
            HideAllPage();
            // The argument is one-based: ShowPage(1) selects index 0. A number below 1 or above
            // the page count makes the list indexer throw.
            _pagCurrent = pagIndex - 1;
            _pages[_pagCurrent].SetActive(true);
        }

        private void OnNextButton()
        {
            if (_pagCurrent < _pages.Count - 1)
            {
                HideAllPage();
                _pagCurrent += 1;
                _pages[_pagCurrent].SetActive(true);
            }
            else
            {
                // Stepping past the last page wraps to the first. With 4 pages, index 3 goes to 0.
                _pagCurrent = 0;
                HideAllPage();
                _pages[_pagCurrent].SetActive(true);
            }
        }

        private void OnPreviousButton()
        {
            if (_pagCurrent > 0)
            {
                HideAllPage();
                _pagCurrent -= 1;
                _pages[_pagCurrent].SetActive(true);
            }
            else
            {
                // Stepping back from the first page wraps to the last. With 4 pages, index 0 goes
                // to 3.
                _pagCurrent = _pages.Count - 1;
                HideAllPage();
                _pages[_pagCurrent].SetActive(true);
            }
           
        }


        private void OnCloseButton()
        {
            _containerTable.SetActive(false);
        }
    }
}
