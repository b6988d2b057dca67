/*
 * Drives a horizontal pager over a list of panels, with an optional row of dot buttons and a
 * selection bar that tracks the current page. It subscribes to SwipeDetector's static events: a
 * swipe start lays out the neighbours, each drag step offsets all three panels, and a release
 * either snaps back or slides one page over. Tapping a dot slides straight to that page. Pages sit
 * 720 units apart in local X, and the shared IsPause flag stays set while an animation runs.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using static SwipeDetector;

public class SwipeController : MonoBehaviour
{
    private List<Transform> panel = new List<Transform>();
    /// <summary>
    /// The neighbours of cur; each is null at the matching end of the list.
    /// </summary>
    private Transform next, prev;
    private Transform cur;
    private float startPosX;
    private Transform selectionBar;
    private int CurIndex;
    private bool first;
    private bool last;
    /// <summary>
    /// Snap-back animation; EndSwipe stops it before starting another, so only one runs at a time.
    /// </summary>
    private Coroutine coroutine;
    /// <summary>
    /// Page-change animation, used by both swipes and dot taps; it is also restarted rather than
    /// stacked.
    /// </summary>
    private Coroutine coroutineTap;
    private List<Transform> dots = new List<Transform>();

    public SwipeController(List<Transform> panels)
    {
        panel = panels;
    }
    /// <summary>
    /// Unsubscribing here stops the static events from calling into this component while it is
    /// disabled.
    /// </summary>
    private void OnDisable()
    {
        PauseSwipe();
    }
    private void OnEnable()
    {
        ResumeSwipe();
    }
    public void SetPanelsToSwipe(List<Transform> panels, List<Transform> buttons = null, Transform selectBar = null)
    {
        panel = panels;
        dots = buttons;
        selectionBar = selectBar;

        if (selectBar)
        {
            // Integer division splits a 720-wide strip into equal slots; with 4 buttons the bar is
            // 180 wide and the next line puts it at x = (180 - 720) / 2 = -270, over the first
            // slot.
            selectBar.GetComponent<RectTransform>().sizeDelta = new Vector2(720 / buttons.Count, selectBar.GetComponent<RectTransform>().sizeDelta.y);
            Debug.Log(selectBar.GetComponent<RectTransform>().localPosition);
            selectBar.GetComponent<RectTransform>().localPosition = new Vector2((720 / buttons.Count - 720) / 2, selectBar.GetComponent<RectTransform>().localPosition.y);
            for (int i = 0; i < buttons.Count; i++)
            {
                // The loop variable is shared across iterations, so each listener captures its own
                // copy.
                var id = i;
                var d = buttons[i];
                buttons[i].GetComponent<Button>().onClick.AddListener(() =>
                {
                    // Any offset from the current page slides straight to the tapped page.
                    var re = id - CurIndex;
                    if (re != 0)
                    {
                        if (coroutineTap != null) StopCoroutine(coroutineTap);
                        coroutineTap = StartCoroutine(ActiveCardById(id));
                    }
                });
            }
        }
    }
    /// <summary>
    /// Moves the bar in world space under a given target, such as a dot.
    /// </summary>
    void Pageupdate(Transform target)
    {
        selectionBar.position = new Vector2(target.position.x, selectionBar.position.y);
    }
    public void PauseSwipe()
    {
        Swiping -= Pageupdate;
        StartSwipe -= Pageupdate;
        SwipeDetector.EndSwipe -= EndSwipe;
        SwipeDetector.Swipe -= Doingswipe;
    }
    public void ResumeSwipe()
    {
        Swiping += Pageupdate;
        StartSwipe += Pageupdate;
        SwipeDetector.EndSwipe += EndSwipe;
        SwipeDetector.Swipe += Doingswipe;
    }
    /// <summary>
    /// Finds the active panel and makes it cur, with CurIndex matching. If several panels are
    /// active, the last one wins. The neighbours are then placed one page left and right and shown,
    /// so a drag reveals them.
    /// </summary>
    void Pageupdate()
    {
        first = false;
        last = false;
        for (var i = 0; i < panel.Count; i++)
        {
            if (panel[i].gameObject.activeInHierarchy)
            {
                cur = panel[i];
                if (i == 0)
                {
                    first = true;
                    prev = null;
                    next = panel[i + 1];
                }
                else if (i == panel.Count - 1)
                {
                    last = true;
                    prev = panel[i - 1];
                    next = null;
                }
                else
                {
                    prev = panel[i - 1];
                    next = panel[i + 1];
                }
                CurIndex = i;
            }
        }
        if (prev)
        {
            prev.localPosition = new Vector3(-720f, prev.localPosition.y);
            prev.gameObject.SetActive(true);
        }
        if (next)
        {
            next.localPosition = new Vector3(720f, next.localPosition.y);
            next.gameObject.SetActive(true);
        }
        
        // startPosX records the bar's local X at the start of a swipe.
        if (selectionBar) startPosX = selectionBar.localPosition.x;
    }
    /// <summary>
    /// Drag step: pos is the horizontal offset, applied to all three panels.
    /// </summary>
    void Pageupdate(float pos)
    {
        if (prev)
        {
            prev.localPosition = new Vector3(-720f + pos, prev.localPosition.y);
        }
        if (next)
        {
            next.localPosition = new Vector3(720f + pos, next.localPosition.y);
        }
        cur.localPosition = new Vector3(pos, cur.localPosition.y);
        // The bar moves against the drag, scaled down by the dot count; with 4 dots, pos = -360
        // moves it 90 units right of the current dot.
        if (selectionBar) selectionBar.localPosition = new Vector3(dots[CurIndex].localPosition.x - pos / dots.Count, selectionBar.localPosition.y);
    }
    void EndSwipe()
    {
        IsPause = true;
        if (coroutine != null) StopCoroutine(coroutine);
        coroutine = StartCoroutine(ActiveMaxCard());

    }
    /// <summary>
    /// Resets every panel to the origin, so hidden panels are ready to be placed again, and lets
    /// swipes resume.
    /// </summary>
    void Pagefinish()
    {
        for (int i = 0; i < panel.Count; i++)
        {
            panel[i].localPosition = Vector3.zero;
        }
        IsPause = false;
    }
    /// <summary>
    /// Snap-back: eases everything to its resting place over 0.2 s, then hides the neighbours.
    /// </summary>
    IEnumerator<object> ActiveMaxCard()
    {
        cur.DOLocalMoveX(0, 0.2f);
        if (prev) prev.DOLocalMoveX(-720f, 0.2f);
        if (next) next.DOLocalMoveX(720f, 0.2f);
        if(selectionBar)selectionBar.DOMoveX(dots[CurIndex].position.x, .2f);
        yield return new WaitForSeconds(.2f);
        if (prev) prev.gameObject.SetActive(false);
        if (next) next.gameObject.SetActive(false);
        Pagefinish();
    }
    void Doingswipe(SwipeDirection swipeDirection)
    {
        IsPause = true;
        if (coroutineTap != null) StopCoroutine(coroutineTap);
        coroutineTap = StartCoroutine(ActiveMaxCardtap(swipeDirection));
    }
    /// <summary>
    /// Refreshes cur and CurIndex first, since a tap can come without a swipe start. The target
    /// enters from the side it lies on, and cur leaves through the other side.
    /// </summary>
    IEnumerator<object> ActiveCardById(int id)
    {
        IsPause = true;
        Pageupdate();
        var target = panel[id];
        if (id != CurIndex)
        {
            var dir = id > CurIndex ? 1f : -1f;
            target.localPosition = new Vector3(720f * dir, target.localPosition.y);
            target.gameObject.SetActive(true);
            cur.DOLocalMoveX(-720f * dir, 0.2f);
            target.DOLocalMoveX(0, 0.2f);
        }
        if (selectionBar) selectionBar.DOMoveX(dots[id].position.x, .2f);
        yield return new WaitForSeconds(0.2f);
        // Hides everything but the target, including the neighbours that Pageupdate() showed.
        for (int i = 0; i < panel.Count; i++) panel[i].gameObject.SetActive(i == id);
        CurIndex = id;
        Pagefinish();
    }
    /// <summary>
    /// A right swipe brings in prev and a left swipe brings in next. At either end of the list it
    /// snaps back instead. The page that comes in stays active, so the next swipe start picks it up
    /// as cur.
    /// </summary>
    IEnumerator<object> ActiveMaxCardtap(SwipeDirection swipeDirection)
    {
        Debug.Log(swipeDirection);
        if (swipeDirection == SwipeDirection.Right)
        {
            if (!first)
            {
                cur.DOLocalMoveX(720f, 0.2f);
                if (prev) prev.DOLocalMoveX(0, 0.2f);
                if(selectionBar)
                {
                    // CurIndex changes here only when a selection bar exists.
                    CurIndex--;
                    if(selectionBar)selectionBar.DOMoveX(dots[CurIndex].position.x, .2f);
                }    
                yield return new WaitForSeconds(0.2f);
                cur.gameObject.SetActive(false);
                if (next) next.gameObject.SetActive(false);
                Pagefinish();
            }
            else
            {
                EndSwipe();
            }


        }
        else
        {
            if (!last)
            {
                cur.DOLocalMoveX(-720f, 0.2f);
                if (next) next.DOLocalMoveX(0, 0.2f);
                if(selectionBar)
                {
                    CurIndex++;
                    if(selectionBar)selectionBar.DOMoveX(dots[CurIndex].position.x, .2f);
                } 
                yield return new WaitForSeconds(0.2f);
                cur.gameObject.SetActive(false);
                if (prev) prev.gameObject.SetActive(false);
                Pagefinish();
            }
            else
            {
                EndSwipe();
            }
        }
    }
}
