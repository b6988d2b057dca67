namespace Tortanix.Scripts.Manager
{
    /// <summary>
    /// The names the games give themselves in their messages.
    /// </summary>
    public static class GameName
    {
        public const string VQZ = "VQZ";
    }
}
