/*
 * Keeps the lobby's sound switch across runs. TurnSound stores it and sets the global
 * AudioListener volume, and Awake restores that volume at start.
 */
using UnityEngine;

/// <summary>
/// The lobby's sounds. Whether sound is on is kept in PlayerPrefs under PKeys.SoundOn.
/// </summary>
public class SoundLobbyManager : BDontDestroySingleton<SoundLobbyManager>
{
    public AudioSource ClickSource;

    public bool IsSoundOn
    {
        // Any stored value other than the false constant counts as on, including no value at all,
        // so sound starts on.
        get { return PlayerPrefs.GetString(PKeys.SoundOn, string.Empty) != ConstansValue.FalseConstans; }
    }

    protected override void Awake()
    {
        base.Awake();
        if (ClickSource == null)
        {
            // Makes sure ClickSource exists, so PlaySoundClick can call Play.
            ClickSource = gameObject.AddComponent<AudioSource>();
        }
        AudioListener.volume = IsSoundOn ? 1f : 0f;
    }

    public void PlaySoundClick()
    {
        if (IsSoundOn)
        {
            ClickSource.Play();
        }
    }

    public void TurnSound(bool isOn)
    {
        PlayerPrefs.SetString(PKeys.SoundOn, isOn ? ConstansValue.TrueConstans : ConstansValue.FalseConstans);
        // Writes the preference out now instead of waiting for the app to quit.
        PlayerPrefs.Save();
        AudioListener.volume = isOn ? 1f : 0f;
    }
}
