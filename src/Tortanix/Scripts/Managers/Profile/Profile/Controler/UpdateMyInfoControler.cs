/*
 * Lets the player edit display name, email and address in a panel opened from an
 * InfoProfileControler, then sends them to the server. Awake finds the input fields and button
 * under this object and wires the button. Show activates the panel and remembers the calling
 * profile panel, which the success callback later refreshes. A click checks the three fields in
 * order and either shows the first error as a three-second popup or calls the connector's
 * UpdateUserProfile. Disabling the object clears every field, so each opening starts empty.
 */
using System;
using Ext;
using UnityEngine;
using UnityEngine.UI;

namespace Tortanix.Scripts.Managers.Profile.Profile.Controler
{
    public class UpdateMyInfoControler : MonoBehaviour
    {
        private InputField _txtDisplayName;
        private InputField _txtPhonenumber;
        private InputField _txtEmail;
        private InputField _txtAdress;
        private Button _btnUpdate;
        /// <summary>
        /// Set by Show and cleared by Hide; UpdateInfoSuccess calls Show on it to redraw the
        /// profile with InfoProfileComponent.InfoData.
        /// </summary>
        private InfoProfileControler _infoProfile;

        void Awake()
        {
            InitComponent();
            RegisterForEvent();
        }

        public void Show(InfoProfileControler panel)
        {
            if (gameObject != null)
            {
                gameObject.SetActive(true);
                _infoProfile = panel;
            }
        }

        void OnDisable()
        {
            if (gameObject)
            {
                // Runs on every deactivation, including the one Hide causes, so typed text never
                // carries over to the next Show.
                _txtDisplayName.text = String.Empty;
                _txtPhonenumber.text = string.Empty;
                _txtEmail.text = string.Empty;
                _txtAdress.text = string.Empty;
            }
        }

        public void Hide()
        {
            if (gameObject)
            {
                gameObject.SetActive(false);
                _infoProfile = null;
            }
        }

        private void InitComponent()
        {
            _txtDisplayName = transform.Find("UIInput_DisplayName").GetComponent<InputField>();
            _txtPhonenumber = transform.Find("UIInput_Phonenumber").GetComponent<InputField>();
            _txtEmail = transform.Find("UIInput_Email").GetComponent<InputField>();
            _txtAdress = transform.Find("UIInput_Address").GetComponent<InputField>();
            _btnUpdate = transform.Find("UIButton_Change").GetComponent<Button>();
            // The phone field is made read-only and hidden, and its text is never sent:
            // UpdateUserProfile gets an empty string in the fourth position instead.
            _txtPhonenumber.readOnly = true;
            _txtPhonenumber.gameObject.SetActive(false);
        }

        private void RegisterForEvent()
        {
            _btnUpdate.onClick.AddListener(UpdateProfileOnClick);
        }

        private void UpdateProfileOnClick()
        {
            var validMess = CheckValidInfo();
            if (!string.IsNullOrEmpty(validMess))
            {
                PopupManager.Instance.ShowMessage(validMess, 3f);
                return;
            }
            GameManager.Instance.Connector.UpdateUserProfile(_txtDisplayName.text, _txtEmail.text, string.Empty, _txtAdress.text, UpdateInfoSuccess);
        }

        /// <summary>
        /// Returns the message for the first empty field in the order display name, email, address,
        /// or an empty string when all three have text; text made only of spaces passes the check.
        /// </summary>
        private string CheckValidInfo()
        {
            string msg = string.Empty;
            if (string.IsNullOrEmpty(_txtDisplayName.text))
            {
                return "tên không thể để trống";
            }
            if (string.IsNullOrEmpty(_txtEmail.text))
            {
                return "email không thể để trống";
            }
            if (string.IsNullOrEmpty(_txtAdress.text))
            {
                return "họ tên không thể để trống";
            }
            return msg;
        }

        private void UpdateInfoSuccess(Tortanix.Scripts.Models.Profile.ChangeAccountInfoResponse obj)
        {
            PopupManager.Instance.ShowMessage("Cập nhật thông tin thành công", 3f);
            _infoProfile.Show(InfoProfileComponent.InfoData, null);
        }
    }
}
