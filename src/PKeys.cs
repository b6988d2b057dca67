/// <summary>
/// PlayerPrefs keys.
/// </summary>
public static class PKeys
{
    public const string SoundOn = "SoundOn";
}
