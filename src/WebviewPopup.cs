using Assets.Scripts.Managers.Lobby;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a page of the event or guide link, or the built-in guide text. The page itself opens
/// through Application.OpenURL, and its address stands in TxtContent.
/// </summary>
public class WebviewPopup : MonoBehaviour
{
    private Text _txtContent;

    private void Awake()
    {
        _txtContent = transform.Find("TxtContent").GetComponent<Text>();
        transform.Find("BtnClose").GetComponent<Button>().onClick.AddListener(() => gameObject.SetActive(false));
    }

    public void Show(WebviewType type)
    {
        gameObject.SetActive(true);
        var domain = GameManager.GameConfig.DomainConfig;
        switch (type)
        {
            case WebviewType.EventWebview:
                Open(domain.LinkEvent);
                break;
            case WebviewType.GuideWebview:
                Open(domain.LinkGuide);
                break;
            default:
                _txtContent.text = GameManager.GameConfig.EventConfig.DefaultGuide;
                break;
        }
    }

    private void Open(string url)
    {
        _txtContent.text = url;
        Application.OpenURL(url);
    }
}
