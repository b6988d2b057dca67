/// <summary>
/// The way the finger moved: Right turns back to the previous panel, Left on to the next.
/// </summary>
public enum SwipeDirection
{
    Left,
    Right
}
