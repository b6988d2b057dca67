using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The transfer form, opened from an agency with the agency's nickname as the receiver.
/// </summary>
public class PopupTransfer : MonoBehaviour
{
    private InputField _inputNickName;

    private void Awake()
    {
        _inputNickName = transform.Find("InputNickName").GetComponent<InputField>();
        transform.Find("BtnClose").GetComponent<Button>().onClick.AddListener(() => gameObject.SetActive(false));
    }

    public void ShowAgencyTransfer(string nickName)
    {
        gameObject.SetActive(true);
        _inputNickName.text = nickName;
    }
}
