/*
 * Fills one clickable row of the transaction history list and reports clicks back through a
 * settable callback. SetContendHistory initialises lazily and writes the service name, time,
 * amounts and balances. It colours each amount green with a plus sign when it is zero or more, and
 * red otherwise. Clicking the row's own Button passes the last stored TransactionHistory to
 * CallWhenChooseHistory.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Tortanix.Scripts.Models.Profile;

public class HistoryElement : MonoBehaviour
{
    private Text txtService, txtCreateTime, txtZon, txtZeni, txtBalanceZon, txtBalanceZeni;
    private int type;
    private Button btnSelfBtn;
    private TransactionHistory transactionHistory;
    private Action<TransactionHistory> callWhenChooseHistory;
    private bool isInited;

    #region UnityMethod
    private void Awake()
    {
        InitIfNeed();
    }

    private void InitIfNeed()
    {
        if (isInited == false)
        {
            this.FindObjects();
            this.InitComponent();
            isInited = true;
        }
    } 

    private void FindObjects()
    {
        txtService = transform.Find("TxtService").GetComponent<Text>();
        txtCreateTime = transform.Find("TxtCreateTime").GetComponent<Text>();
        txtZon = transform.Find("TxtIcon1/TxtZon").GetComponent<Text>();
        txtZeni = transform.Find("TxtIcon2/TxtZeni").GetComponent<Text>();
        txtBalanceZon = transform.Find("TxtBalance1").GetComponent<Text>();
        txtBalanceZeni = transform.Find("TxtBalance2").GetComponent<Text>();
        btnSelfBtn = transform.GetComponent<Button>();
    }

    private void InitComponent()
    {
        // InitIfNeed makes this run once; adding the listener again would fire the callback twice
        // per click.
        btnSelfBtn.onClick.AddListener(this.OnSelfButtonClicked);
    }
    #endregion

    #region MethodPublic
    /// <summary>
    /// Calls InitIfNeed because rows may be filled before Awake runs. The Zeni text fields are
    /// null-checked at every use, so a row whose layout lacks those components still fills; the Zon
    /// fields have no such check.
    /// </summary>
    public void SetContendHistory(TransactionHistory info, int type = 0)
    {
        InitIfNeed();
        transactionHistory = info;
        txtService.text = info.ServiceName;
        txtCreateTime.text = Utils.ConvertDate(info.CreatedTime) + " " + info.CreatedTime.ToString("T");
        txtZon.text = Utils.NumberGroup(info.ZonAmount);
        if (txtZeni != null)
        {
            txtZeni.text = Utils.NumberGroup(info.ZeniAmount);
        }
        txtBalanceZon.text = Utils.NumberGroup(info.ZonBalance);
        if (txtBalanceZeni != null)
        {
            txtBalanceZeni.text = Utils.NumberGroup(info.ZeniBalance);
        }
        if (info.ZonAmount >= 0)
        {
            txtZon.color = Color.green;
            txtZon.text = "+" + txtZon.text;
        }
        else
        {
            txtZon.color = Color.red;
        }
        if (info.ZeniAmount >= 0)
        {
            if (txtZeni != null)
            {
                txtZeni.color = Color.green;
            }
            if (txtZeni != null)
            {
                txtZeni.text = "+" + txtZeni.text;
            }
        }
        else
        {
            if (txtZeni != null)
            {
                txtZeni.color = Color.red;
            }
        }
        this.type = type;
    }

    /// <summary>
    /// Does nothing when no callback is set; before SetContendHistory has run it would pass null.
    /// </summary>
    private void OnSelfButtonClicked()
    {
        if (callWhenChooseHistory != null)
        {
            callWhenChooseHistory(transactionHistory);
        }
    }
    #endregion

    #region GetSet
    /// <summary>
    /// Assigning replaces any earlier handler rather than adding to it.
    /// </summary>
    public Action<TransactionHistory> CallWhenChooseHistory
    {
        get { return callWhenChooseHistory; }
        set { callWhenChooseHistory = value; }
    }
    #endregion
}
