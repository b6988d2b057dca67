namespace Tortanix.Scripts.Connection
{
    /// <summary>
    /// The names the game hubs are reached by.
    /// </summary>
    public static class HubNames
    {
        public const string VQZHub = "VQZHub";
    }
}
