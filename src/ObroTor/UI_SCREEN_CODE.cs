namespace ObroTor
{
    /// <summary>
    /// UI screen codes 0–3, matching SCREEN_CODE values except OFFLINE.
    /// </summary>
    public enum UI_SCREEN_CODE
    {
        NONE,
        LOGIN,
        LOBBY,
        INGAME
    }
}
