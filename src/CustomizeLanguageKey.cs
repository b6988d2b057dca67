/// <summary>
/// Lean localization keys; a key with no translation shows as itself.
/// </summary>
public static class CustomizeLanguageKey
{
    public const string YouMustInput = "YouMustInput_";
    public const string Password = "Password";
    public const string Newpassword = "Newpassword";
    public const string ConfirmPassword = "ConfirmPassword";
    public const string ChanguPasswordSuccessfully = "ChangePasswordSuccessfully";
}
