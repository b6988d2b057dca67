using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The inbox. Closing it calls back the one who opened it.
/// </summary>
public class PopupInbox : MonoBehaviour
{
    private Action _onClose;

    private void Awake()
    {
        transform.Find("BtnClose").GetComponent<Button>().onClick.AddListener(Hide);
    }

    public void Show(Action onClose)
    {
        _onClose = onClose;
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
        if (_onClose != null)
        {
            _onClose();
        }
    }
}
