namespace Tortanix.Scripts.Manager.Games.Cowboy
{
    /// <summary>
    /// The keys of a bonus target's animations: None stands still, Win is the shot.
    /// </summary>
    public static class BonusShootAnim
    {
        public const string None = "Idle";
        public const string Win = "Shoot";
    }
}
