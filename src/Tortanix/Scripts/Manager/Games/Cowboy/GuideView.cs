/*
 * Runs a paged help popup. Init finds the container, the page root and three buttons by path,
 * collects the page root's children as pages in hierarchy order and wires the buttons. Show opens
 * the first page, and next and previous wrap around at either end, keeping exactly one page
 * active.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Tortanix.Scripts.Manager.Games.Cowboy
{
    public class GuideView : BSingleton<GuideView>
    {
        public GameObject Container
        {
            get
            {
                return this.container;
            }
        }

        /// <summary>
        /// Each call appends the pages and adds the listeners again, so it runs once, right after
        /// GameView loads the prefab.
        /// </summary>
        public void Init()
        {
            this.container = base.transform.Find(CowboyConst.GuideContainer).gameObject;
            this.pageRoot = this.container.transform.Find(CowboyConst.GuidePages).gameObject;
            this.nextButton = this.container.transform.Find(CowboyConst.GuideNextButton).GetComponent<Button>();
            this.previousButton = this.container.transform.Find(CowboyConst.GuidePreviousButton).GetComponent<Button>();
            this.closeButton = this.container.transform.Find(CowboyConst.GuideCloseButton).GetComponent<Button>();
            foreach (object obj in this.pageRoot.transform)
            {
                Transform transform = (Transform)obj;
                this.pages.Add(transform.gameObject);
            }
            this.nextButton.onClick.AddListener(new UnityAction(this.NextPage));
            this.previousButton.onClick.AddListener(new UnityAction(this.PreviousPage));
            this.closeButton.onClick.AddListener(new UnityAction(this.Close));
        }

        public void Show()
        {
            // The root object is activated as well, because Hide and Close deactivate only the
            // container.
            base.gameObject.SetActive(true);
            this.container.gameObject.SetActive(true);
            this.ShowPage(1);
        }

        public void Hide()
        {
            this.container.SetActive(false);
        }

        private void HideAllPages()
        {
            for (int i = 0; i < this.pages.Count; i++)
            {
                this.pages[i].SetActive(false);
            }
        }

        /// <summary>
        /// index is 1-based and must lie between 1 and the page count; ShowPage(1) shows pages[0].
        /// </summary>
        public void ShowPage(int index)
        {
            this.HideAllPages();
            this.currentPage = index - 1;
            this.pages[this.currentPage].SetActive(true);
        }

        /// <summary>
        /// On the last page it wraps to the first; with 4 pages, index 3 goes to 0.
        /// </summary>
        private void NextPage()
        {
            if (this.currentPage < this.pages.Count - 1)
            {
                this.HideAllPages();
                this.currentPage++;
                this.pages[this.currentPage].SetActive(true);
            }
            else
            {
                this.currentPage = 0;
                this.HideAllPages();
                this.pages[this.currentPage].SetActive(true);
            }
        }

        /// <summary>
        /// On the first page it wraps to the last; with 4 pages, index 0 goes to 3.
        /// </summary>
        private void PreviousPage()
        {
            if (this.currentPage > 0)
            {
                this.HideAllPages();
                this.currentPage--;
                this.pages[this.currentPage].SetActive(true);
            }
            else
            {
                this.currentPage = this.pages.Count - 1;
                this.HideAllPages();
                this.pages[this.currentPage].SetActive(true);
            }
        }

        /// <summary>
        /// Has the same effect as Hide, and the root object stays active.
        /// </summary>
        private void Close()
        {
            this.container.SetActive(false);
        }

        private GameObject container;

        private GameObject pageRoot;

        private Button nextButton;

        private Button previousButton;

        private Button closeButton;

        private List<GameObject> pages = new List<GameObject>();

        private int currentPage;
    }
}
