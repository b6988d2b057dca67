/*
 * Asks the server for the card prices each time it is enabled and fills one row per price. A row
 * is cloned from a hidden template only when there are more prices than rows, and rows from
 * earlier openings are reused.
 */
using System.Collections.Generic;
using Tortanix.Scripts.Models.Shop;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The top-up prices: a PriceElement for each card price that the server lists, with the Zon it
/// gives.
/// </summary>
public class TopupPopup : MonoBehaviour
{
    private GameObject _template;
    private readonly List<PriceElement> _rows = new List<PriceElement>();

    private void Awake()
    {
        _template = transform.Find("PriceElement").gameObject;
        // The template is hidden so that it is never shown as a row itself; each clone is turned
        // on at fill time.
        _template.SetActive(false);
        transform.Find("BtnClose").GetComponent<Button>().onClick.AddListener(() => gameObject.SetActive(false));
    }

    private void OnEnable()
    {
        // Call only invokes ShowPrices on a reply with the success code; any other reply only
        // shows a message.
        BDontDestroySingleton<GameManager>.Instance.Connector.GetListTelco(ShowPrices);
    }

    private void ShowPrices(ListTelcoModel telco)
    {
        for (int i = 0; i < telco.ListPrice.Count; i++)
        {
            // With 3 rows kept and 5 prices, only indices 3 and 4 are cloned.
            if (i == _rows.Count)
            {
                GameObject copy = Instantiate(_template, _template.transform.parent, false);
                copy.name = "PriceElement" + i;
                _rows.Add(copy.GetComponent<PriceElement>());
            }
            _rows[i].gameObject.SetActive(true);
            _rows[i].InitPriceElement(telco.ListPrice[i].Amount.ToString(), telco.ListPrice[i].TotalMoney.ToString());
        }
    }
}
