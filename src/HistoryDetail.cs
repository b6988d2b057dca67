/*
 * Shows the detail panel for one transaction history entry. For card cash-ins, it also shows a
 * horizontal list of card details fetched from the server. LoadHistoryDetail initialises lazily,
 * fills the text fields, colours the two amounts by sign, and then picks which child panels to
 * show from the entry's type. Card details arrive asynchronously from GetCashOutDetail into
 * LoadMobifoneCard, which sizes the scroll content and fills pooled CardPhoneElement copies.
 * Pooled items are hidden again on each new card load and whenever this object is disabled.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Tortanix.Scripts.Enums.Profile;
using Tortanix.Scripts.Models.Common;
using Tortanix.Scripts.Models.Profile;

public class HistoryDetail : MonoBehaviour
{
    /// <summary>
    /// Child panels switched on and off by LoadHistoryDetail; only cardInfo holds the card list.
    /// </summary>
    private GameObject transactionDetail, transactionResult, cardInfo;
    private Text txtBillCode, txtCreateTime, txtAmountZon, txtBalanceZon, txtAmountZeni, txtBalanceZeni, txtServiceName, txtBillInfo, txtMno, txtPrice;
 
    private RectTransform cardContent;
    private ScrollRect cardScrollRect;
    /// <summary>
    /// Pool of cloned card items. The template in cardPhoneItem is never added here, so it is
    /// neither handed out by GetCardElement nor hidden by ResetCardItems.
    /// </summary>
    private List<CardPhoneElement> listCardPhoneItem = new List<CardPhoneElement>();
    private CardPhoneElement cardPhoneItem;
    private Button btnCancel;
    private bool isInited;

    #region UnityMethod
    private void Awake()
    {
        InitIfNeed();
    }

    /// <summary>
    /// Makes sure the lookups run once, whether Awake or LoadHistoryDetail gets here first.
    /// LoadHistoryDetail can run before Awake while the object is still inactive.
    /// </summary>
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
        transactionDetail = transform.Find("TransactionDetail").gameObject;
        transactionResult = transform.Find("TransactionResult").gameObject;
        cardInfo = transform.Find("CardInfo").gameObject;
        txtBillCode = transform.Find("TransactionDetail/TxtBillCode").GetComponent<Text>();
        txtCreateTime = transform.Find("TransactionDetail/TxtCreateTime").GetComponent<Text>();
        txtAmountZon = transform.Find("TransactionDetail/TxtAmountZon").GetComponent<Text>();
        txtBalanceZon = transform.Find("TransactionDetail/TxtBalanceZon").GetComponent<Text>();
        txtAmountZeni = transform.Find("TransactionDetail/TxtAmountZeni").GetComponent<Text>();
        txtBalanceZeni = transform.Find("TransactionDetail/TxtBalanceZeni").GetComponent<Text>();
        txtServiceName = transform.Find("TransactionDetail/TxtServiceName").GetComponent<Text>();
        txtBillInfo = transform.Find("TransactionDetail/TxtBillInfo").GetComponent<Text>();
        txtMno = transform.Find("TransactionDetail/TxtMno").GetComponent<Text>();
        txtPrice = transform.Find("TransactionDetail/TxtPrice").GetComponent<Text>();
        cardScrollRect = cardInfo.transform.Find("ScrollView").GetComponent<ScrollRect>();
        cardContent = cardScrollRect.transform.Find("Viewport/Content").GetComponent<RectTransform>();
        // AddComponent attaches a new CardPhoneElement to the template object found here, and
        // GetCardElement clones that template.
        cardPhoneItem = cardContent.transform.Find("CardPhoneElement").gameObject.AddComponent<CardPhoneElement>();
        btnCancel = transform.Find("BtnCancel").GetComponent<Button>();
    }

    private void InitComponent()
    {
    }

    /// <summary>
    /// Hides pooled cards so that a reopened panel does not show the previous entry's cards.
    /// </summary>
    private void OnDisable()
    {
        this.ResetCardItems();
    }
    #endregion

    #region MethodPublic
    public void LoadHistoryDetail(TransactionHistory history)
    {
        InitIfNeed();
        // Default layout shows the detail and result panels and hides the card list; the type
        // check below may override this.
        gameObject.SetActive(true);
        transactionDetail.gameObject.SetActive(true);
        transactionResult.SetActive(true);
        cardInfo.SetActive(false);
        txtBillCode.text = "Mã GD: " + history.TransID;
        txtCreateTime.text = Utils.ConvertDate(history.CreatedTime) + " " + history.CreatedTime.ToString("T");
        txtAmountZon.text = Utils.NumberGroup(history.ZonAmount);
        txtBalanceZon.text = Utils.NumberGroup(history.ZonBalance);
        txtAmountZeni.text = Utils.NumberGroup(history.ZeniAmount);
        txtBalanceZeni.text = Utils.NumberGroup(history.ZeniBalance);
        txtServiceName.text = history.ServiceName;
        txtBillInfo.text = history.Description;
        // Zero counts as a gain, so an amount of 0 gets the plus sign and green colour.
        if (history.ZonAmount >= 0)
        {
            txtAmountZon.text = "+" + txtAmountZon.text;
            txtAmountZon.color = Color.green;
        }
        else
        {
            txtAmountZon.color = Color.red;
        }
        if (history.ZeniAmount >= 0)
        {
            txtAmountZeni.text = "+" + txtAmountZeni.text;
            txtAmountZeni.color = Color.green;
        }
        else
        {
            txtAmountZeni.color = Color.red;
        }
        // All four cash-in types hide the transaction detail panel. Only the card type also swaps
        // the result panel for the card list and requests the card details, which arrive later in
        // LoadMobifoneCard.
        if (history.Type == EHistoryType.CashInByBank || history.Type == EHistoryType.CashInByCard || history.Type == EHistoryType.CashInByIAC || history.Type == EHistoryType.CashInByTransfer)
        {
            transactionDetail.gameObject.SetActive(false);
            if (history.Type == EHistoryType.CashInByCard)
            {
                transactionResult.SetActive(false);
                cardInfo.SetActive(true);
                GameManager.Instance.Connector.GetCashOutDetail(history.TransID, LoadMobifoneCard);
            }
        }
    }
    #endregion

    #region MethodPrivate
    private void ResetCardItems()
    {
        for (int i = 0; i < listCardPhoneItem.Count; i++)
        {
            listCardPhoneItem[i].gameObject.SetActive(false);
        }
    }

    private void LoadMobifoneCard(List<CardDetail> listCardDetail)
    {
        this.ResetCardItems();
        // Width is 230 per card plus a 10 gap between neighbours, while the height is kept. For
        // example, 3 cards give 3*230 + 10*2 = 710; an empty list gives -10.
        cardContent.sizeDelta = new Vector2(listCardDetail.Count * 230 + 10*(listCardDetail.Count - 1), cardContent.sizeDelta.y);
        for (int i = 0; i < listCardDetail.Count; i++)
        {
            CardPhoneElement item = GetCardElement();
            item.gameObject.SetActive(true);
            item.LoadData(listCardDetail[i]);
        }
    }

    /// <summary>
    /// Returns the first pooled item that is not active in the hierarchy. Otherwise it clones the
    /// template under the same parent and adds the clone to the pool, inactive, for the caller to
    /// activate. activeInHierarchy is also false when any parent is inactive.
    /// </summary>
    private CardPhoneElement GetCardElement()
    {
        for (int i = 0; i < listCardPhoneItem.Count; i++)
        {
            if (listCardPhoneItem[i].gameObject.activeInHierarchy == false)
            {
                return listCardPhoneItem[i];
            }
        }
        var obj = Instantiate(cardPhoneItem);
        obj.transform.SetParent(cardPhoneItem.transform.parent);
        // Resets the scale after reparenting so the clone keeps the template's size.
        obj.transform.localScale = Vector3.one;
        obj.gameObject.SetActive(false);
        listCardPhoneItem.Add(obj);
        return obj;
    }
    #endregion
}
