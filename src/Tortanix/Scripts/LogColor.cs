namespace Tortanix.Scripts
{
    /// <summary>
    /// The colours a log line is tinted with.
    /// </summary>
    public static class LogColor
    {
        public const string YELLOW = "yellow";
    }
}
