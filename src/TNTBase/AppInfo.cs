namespace TNTBase.Scripts.Common.Utilities
{
    /// <summary>
    /// Facts about the device that the requests report.
    /// </summary>
    public static class AppInfo
    {
        public static string OsVersionFullstring
        {
            get { return System.Environment.OSVersion.VersionString; }
        }
    }
}
