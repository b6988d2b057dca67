/*
 * Pages through the guide. Each page is a child of Pages, and ShowPage clamps the wanted index and
 * activates only that child, so Show always starts again on the first page.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Tortanix.Scripts.Manager.Games.Farm
{
    /// <summary>
    /// The game's guide: its pages one at a time, between next, previous and close.
    /// </summary>
    public class GuideView : FarmBehaviour
    {
        private Transform _pages;
        private int _page;

        public void Init()
        {
            _pages = transform.Find("Pages");
            transform.Find("BtnNext").GetComponent<Button>().onClick.AddListener(() => ShowPage(_page + 1));
            transform.Find("BtnPrevious").GetComponent<Button>().onClick.AddListener(() => ShowPage(_page - 1));
            transform.Find("BtnClose").GetComponent<Button>().onClick.AddListener(() => gameObject.SetActive(false));
        }

        public void Show()
        {
            gameObject.SetActive(true);
            ShowPage(0);
        }

        private void ShowPage(int page)
        {
            // Clamping keeps next on the last page and previous on the first page; with three
            // pages, 3 becomes 2 and -1 becomes 0.
            _page = Mathf.Clamp(page, 0, _pages.childCount - 1);
            for (int i = 0; i < _pages.childCount; i++)
            {
                _pages.GetChild(i).gameObject.SetActive(i == _page);
            }
        }
    }
}
