/*
 * The shop popup: Show opens it, and its BtnClose child hides it again; it keeps no state.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The shop.
/// </summary>
public class PopupShop : MonoBehaviour
{
    private void Awake()
    {
        transform.Find("BtnClose").GetComponent<Button>().onClick.AddListener(() => gameObject.SetActive(false));
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }
}
