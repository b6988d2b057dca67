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
    }

    private long Current()
    {
        return _elapsed >= CountTime ? _to : _from + (long)((_to - _from) * (_elapsed / CountTime));
    }

    private void Update()
    {
        if (_elapsed >= CountTime)
        {
            return;
        }
        _elapsed += Time.deltaTime;
        _text.text = Utils.NumberGroup(Current());
    }
}
