using Tortanix.Scripts.Models.Common;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One phone card of a card transaction: its name, value, code and serial.
/// </summary>
public class CardPhoneElement : MonoBehaviour
{
    public void LoadData(CardDetail card)
    {
        transform.Find("TxtName").GetComponent<Text>().text = card.ProductName;
        transform.Find("TxtValue").GetComponent<Text>().text = Utils.NumberGroup((long)card.Value);
        transform.Find("TxtCode").GetComponent<Text>().text = card.Code;
        transform.Find("TxtSerial").GetComponent<Text>().text = card.Serial;
    }
}
