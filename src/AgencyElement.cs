/*
 * Shows one agency's details in a UI row and handles its two buttons. Awake finds four Text
 * children and two Button children by exact name under this transform and attaches the click
 * handlers. LoadAgencyInfo copies an AgencyModel into the texts and keeps its Facebook link.
 * LoadAgencyInfo and both handlers read the private fields directly, so they depend on Awake
 * having run first.
 */
using Lean;
using System;
using UnityEngine;
using UnityEngine.UI;
using Tortanix.Scripts.Models.Common;

public class AgencyElement : MonoBehaviour {

    #region Private Fields
    /// <summary>
    /// Link taken from AgencyModel.FaceBook; when it is null or empty, the add-friend button does
    /// nothing.
    /// </summary>
    private string itemFacebook;
    private Text _txtFullName;
    private Text _txtNickName;
    private Text _txtPlace;
    private Text _txtPhoneNumber;
    private Button _btnTransfer;
    private Button _btnAddFriend;
    #endregion Private Fields

    #region Properties
    /// <summary>
    /// Each Txt property returns the cached field, or finds the child by name and caches it if
    /// Awake has not yet filled it; a missing child throws NullReferenceException.
    /// </summary>
    public Text TxtFullName
    {
        get
        {
            if (_txtFullName != null)
            {
                return _txtFullName;
            }
            return _txtFullName = transform.Find("TxtFullName").GetComponent<Text>();
        }
    }

    public Text TxtNickName
    {
        get
        {
            if (_txtNickName != null)
            {
                return _txtNickName;
            }
            return _txtNickName = transform.Find("TxtNickName").GetComponent<Text>();
        }
    }

    public Text TxtPlace
    {
        get
        {
            if (_txtPlace != null)
            {
                return _txtPlace;
            }
            return _txtPlace = transform.Find("TxtPlace").GetComponent<Text>();
        }
    }

    public Text TxtPhoneNumber
    {
        get
        {
            if (_txtPhoneNumber != null)
            {
                return _txtPhoneNumber;
            }
            return _txtPhoneNumber = transform.Find("TxtPhoneNumber").GetComponent<Text>();
        }
    }
    #endregion

    #region MonoEvents
    private void Awake()
    {
        InitComponents();
    }

    #endregion  MonoEvents

    #region private methods

    void InitComponents()
    {
        InitViews();
        InitActions();
    }

    void InitViews()
    {
        // Find returns null for a missing or renamed child, so any name mismatch here throws
        // NullReferenceException in Awake and leaves the later fields unset.
        _txtFullName = transform.Find("TxtFullName").GetComponent<Text>();
        _txtNickName = transform.Find("TxtNickName").GetComponent<Text>();
        _txtPlace = transform.Find("TxtPlace").GetComponent<Text>();
        _txtPhoneNumber = transform.Find("TxtPhoneNumber").GetComponent<Text>();
        _btnAddFriend = transform.Find("BtnAddFriend").GetComponent<Button>();
        _btnTransfer = transform.Find("BtnTransfer").GetComponent<Button>();

    }

    void InitActions()
    {
        _btnTransfer.onClick.AddListener(OnBtnTransferClick);
        _btnAddFriend.onClick.AddListener(OnBtnAddFriendClick);
    }

    private void OnBtnAddFriendClick()
    {
        if (string.IsNullOrEmpty(itemFacebook))
        {
            return;
        }
        Application.OpenURL(itemFacebook);
    }

    private void OnBtnTransferClick()
    {
        // A logged-out user gets only a confirm popup, whose text LeanLocalization looks up under
        // a key returned by StringDecryptor; the transfer popup is not opened.
        if (BDontDestroySingleton<GameManager>.Instance.UserState == GameConstants.UserState.LOGOUT)
        {
            BDontDestroySingleton<PopupManager>.Instance.ShowMessageConfirm(LeanLocalization.Translations[StringDecryptor.Decrypt(611284048)].Text, null);
            return;
        }
        // The nickname currently shown in the row is passed to the transfer popup, so it reflects
        // the last LoadAgencyInfo call.
        BDontDestroySingleton<PopupManager>.Instance.PopupTransfer.ShowAgencyTransfer(_txtNickName.text);
    }

    #endregion private methods

    #region Public Methods

    public void LoadAgencyInfo(AgencyModel agencyModel)
    {
        _txtFullName.text = agencyModel.FullName;
        _txtNickName.text = agencyModel.NickName;
        _txtPlace.text = agencyModel.Place;
        // Both Replace calls map a StringDecryptor string to the same replacement; a null Mobile
        // throws NullReferenceException here, after the other three texts are already set.
        _txtPhoneNumber.text = agencyModel.Mobile.Replace(StringDecryptor.Decrypt(611284037), StringDecryptor.Decrypt(611284159)).Replace(StringDecryptor.Decrypt(611284151), StringDecryptor.Decrypt(611284159));
        itemFacebook = agencyModel.FaceBook;
    }

    #endregion Public Methods

}
