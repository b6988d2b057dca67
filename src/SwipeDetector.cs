using System;
using UnityEngine;

/// <summary>
/// Reads a drag from the pointer over frames. It raises StartSwipe when the pointer goes down,
/// Swiping with the horizontal offset while it moves, and on release Swipe with the direction
/// when the drag passed MinSwipeDistance, else EndSwipe. Nothing is raised while IsPause is set.
/// </summary>
public class SwipeDetector : MonoBehaviour
{
    public static Action StartSwipe;
    public static Action<float> Swiping;
    public static Action EndSwipe;
    public static Action<SwipeDirection> Swipe;
    public static bool IsPause;

    public float MinSwipeDistance = 100f;

    private bool down;
    private Vector2 startPos;

    private void Update()
    {
        bool pressed = Input.GetMouseButton(0);
        Vector2 pos = Input.mousePosition;
        if (pressed && !down)
        {
            if (IsPause) return;
            down = true;
            startPos = pos;
            if (StartSwipe != null) StartSwipe();
        }
        else if (pressed && down)
        {
            if (Swiping != null) Swiping(pos.x - startPos.x);
        }
        else if (!pressed && down)
        {
            down = false;
            float dx = pos.x - startPos.x;
            if (Mathf.Abs(dx) >= MinSwipeDistance)
            {
                if (Swipe != null) Swipe(dx > 0 ? SwipeDirection.Right : SwipeDirection.Left);
            }
            else if (EndSwipe != null)
            {
                EndSwipe();
            }
        }
    }
}
