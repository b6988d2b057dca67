using Tortanix.Scripts.Enums;

/// <summary>
/// Constants shared by the lobby's views.
/// </summary>
public static class GameConstants
{
    /// <summary>
    /// Values of GameManager.UserState.
    /// </summary>
    public static class UserState
    {
        public const EUserState LOGOUT = EUserState.NotLogin;
    }
}
