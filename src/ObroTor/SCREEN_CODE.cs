/*
 * Screen codes 0–4; OFFLINE has no match in UI_SCREEN_CODE.
 */
namespace ObroTor
{
    public enum SCREEN_CODE
    {
        NONE,
        LOGIN,
        LOBBY,
        INGAME,
        OFFLINE
    }
}
