using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A number shown in its Text with grouped digits. IncreaseTo counts up, or down, to the new
/// value over one second.
/// </summary>
public class TextNumberHelper : MonoBehaviour
{
    public const float CountTime = 1f;

    private Text _text;
    private long _from;
    private long _to;
    private float _elapsed = CountTime;
    private float _duration = CountTime;

    public long Number
    {
        get { return _to; }
    }

    private void Awake()
    {
        _text = GetComponent<Text>();
    }

    public void IncreaseTo(long number)
    {
        _from = Current();
        _to = number;
        _elapsed = 0f;
        _duration = CountTime;
    }

    /// <summary>
    /// Shows the number at once, with no count.
    /// </summary>
    public void SetTo(long number)
    {
        _from = number;
        _to = number;
        _elapsed = _duration;
        _text.text = Utils.NumberGroup(number);
    }

    /// <summary>
    /// Counts up from zero to the number over the given seconds.
    /// </summary>
    public void IncreaseFromZeroTo(long number, float seconds)
    {
        _from = 0;
        _to = number;
        _elapsed = 0f;
        _duration = seconds;
    }

    /// <summary>
    /// Stops counting and leaves the text empty, at zero.
    /// </summary>
    public void SetToNull()
    {
        _from = 0;
        _to = 0;
        _elapsed = _duration;
        _text.text = string.Empty;
    }

    private long Current()
    {
        return _elapsed >= _duration ? _to : _from + (long)((_to - _from) * (_elapsed / _duration));
    }

    private void Update()
    {
        if (_elapsed >= _duration)
        {
            return;
        }
        _elapsed += Time.deltaTime;
        _text.text = Utils.NumberGroup(Current());
    }
}
