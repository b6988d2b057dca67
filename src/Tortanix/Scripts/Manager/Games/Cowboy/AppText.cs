namespace Tortanix.Scripts.Manager.Games.Cowboy
{
    /// <summary>
    /// Texts that the Cowboy views show in their message popup.
    /// </summary>
    public static class AppText
    {
        public const string TXT_PLEASE_PLAY_FREE_MODE = "The free mode plays 25 lines at a fixed bet.";
        public const string TXT_OK = "OK";
    }
}
