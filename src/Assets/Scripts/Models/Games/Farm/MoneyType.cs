namespace Tortanix.Scripts.Models.Games.Farm
{
    /// <summary>
    /// The money types as the server numbers them: 0 Zeni, 1 Zon.
    /// </summary>
    public static class MoneyType
    {
        public const int Zeni = 0;
        public const int Zon = 1;
    }
}
