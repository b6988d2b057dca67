using System.Collections.Generic;
using Tortanix.Scripts.Models.Profile;
using UnityEngine;

/// <summary>
/// One history tab's list: a HistoryElement row for each transaction, copied from the Element
/// template. Choosing a row opens its detail in the HistoryManager above.
/// </summary>
public class ListContentHistory : MonoBehaviour
{
    private GameObject _template;
    private readonly List<HistoryElement> _rows = new List<HistoryElement>();

    private void Awake()
    {
        _template = transform.Find("Element").gameObject;
        _template.SetActive(false);
    }

    public void InitHistory(List<TransactionHistory> histories)
    {
        foreach (HistoryElement row in _rows)
        {
            row.gameObject.SetActive(false);
        }
        for (int i = 0; i < histories.Count; i++)
        {
            if (i == _rows.Count)
            {
                GameObject copy = Instantiate(_template, _template.transform.parent, false);
                copy.name = "Element" + i;
                copy.SetActive(true);
                HistoryElement element = copy.GetComponent<HistoryElement>();
                element.CallWhenChooseHistory = history => GetComponentInParent<HistoryManager>().ShowDeatail(history);
                _rows.Add(element);
            }
            _rows[i].gameObject.SetActive(true);
            _rows[i].SetContendHistory(histories[i]);
        }
    }
}
