/// <summary>
/// Names shared with the server.
/// </summary>
public static class CONSTANTS
{
    public const string CHAT_HUB = "chatHub";
}
