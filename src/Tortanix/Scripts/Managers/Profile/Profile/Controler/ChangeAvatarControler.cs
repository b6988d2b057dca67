/*
 * Builds a grid of avatar buttons from every sprite the resources manager loads, marks the
 * account's current avatar with its check image, and lets the player pick another one to send to
 * the server. Awake finds the elements, then adds listeners, then loads data, because InitData
 * needs the template button and content found first. A button's index in the avatars list serves
 * as the avatar ID. When the server calls back, the account's AvatarID is set and the popup is
 * hidden.
 */
using Lean;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Tortanix.Scripts.Communications;
using Tortanix.Scripts.Environments;

namespace Tortanix.Scripts.Managers.Profile.Profile.Controler
{
    public class ChangeAvatarControler : MonoBehaviour
    {
        private RectTransform Content;

        private Button btnAvatar;

        private Button btnClose;

        private Button btnUpdateAvatar;
       
        private List<Button> avatars;

        private List<GameObject> avatarSelectedImages;

        private Button avatarSelected;

        /// <summary>
        /// Avatar ID picked in the popup but not yet sent. It starts as the account's current
        /// AvatarID.
        /// </summary>
        private int avatarTempID;
        
        private void Awake()
        {
            InitComponent();
        }

        private void InitComponent()
        {
            InitElement();
            AddHandleEvent();
            InitData();
        }

        private void InitElement()
        {
            Content = this.transform.Find("Content/Popup/ScrollView/Viewport/Content").GetComponent<RectTransform>();
            btnAvatar = Content.transform.Find("Button").GetComponent<Button>();
            btnClose = this.transform.Find("Content/Popup/Window/btn_close").GetComponent<Button>();
            btnUpdateAvatar = this.transform.Find("Content/Popup/btn_updateAvatar").GetComponent<Button>();
            avatars = new List<Button>();
            avatarSelectedImages = new List<GameObject>();
        }

        private void AddHandleEvent()
        {
            btnClose.onClick.AddListener(OnClickClose);
            btnUpdateAvatar.onClick.AddListener(OnClickUpdateAvatar);
        }

        private void OnClickUpdateAvatar()
        {
            // The callback passed here is the int overload of this name below, which gets the ID
            // back and applies it to the account.
            GameManager.Instance.Connector.UpdateAvatar(avatarTempID, OnClickUpdateAvatar);

        }

        private void InitData()
        {
            List<Sprite> lsprAvatar = new List<Sprite>();
            lsprAvatar = ResourcesManager.Instance.LoadAllAvatar();
            // Three avatars per row, rounded up: 7 sprites give 7 / 3 = 2 with remainder 1, so 3
            // rows and a content height of 145 * 3 = 435.
            int RowNumber = lsprAvatar.Count / 3;
            if (lsprAvatar.Count % 3 > 0)
            {
                RowNumber++;
            }

            Content.sizeDelta = new Vector2(Content.sizeDelta.x, 145 * RowNumber);

            for (int i = 0; i < lsprAvatar.Count; i++)
            {
                Button btnAvatarTemp = AddButtonAvatar();
                btnAvatarTemp.image.sprite = lsprAvatar[i];
                btnAvatarTemp.onClick.AddListener(()=>
                {
                    OnClickAvatar(btnAvatarTemp);
                });
            }
            
            // The stored AvatarID is used directly as an index into avatars, so it must be below
            // the number of loaded sprites.
            avatarSelected = avatars[GameManager.Instance.AccountInfo.AvatarID];
            avatarSelected.transform.Find("Imgcheck").gameObject.SetActive(true);
            avatarTempID = GameManager.Instance.AccountInfo.AvatarID;
        }

        private void OnClickAvatar(Button button)
        {
            int i = 0;
            // Finds the clicked button's index. If none matches, i stays 0, the first avatar gets
            // selected and the old check mark is not turned off.
            for (int j = 0; j < avatars.Count; j++)
            {
                if (avatars[j] == button)
                {
                    avatarSelected.transform.Find("Imgcheck").gameObject.SetActive(false);
                    i = j;
                }
            }
            avatarTempID = i;
            avatarSelected = avatars[i];
            avatarSelected.transform.Find("Imgcheck").gameObject.SetActive(true);
        }

        void OnClickClose()
        {
            gameObject.SetActive(false);
        }

        void OnClickUpdateAvatar(int avatarID)
        {
            GameManager.Instance.AccountInfo.AvatarID = avatarID;
            GameManager.Instance.UpdateAccount();
            OnClickClose();
        }


        private Button AddButtonAvatar()
        {
            // Reuses the first avatar button that is inactive in the hierarchy and clones the
            // template only when none is found.
            for (int i = 0; i < avatars.Count; i++)
            {
                if (!avatars[i].gameObject.activeInHierarchy)
                {
                    return avatars[i];
                }
            }
            Button btn = Instantiate(btnAvatar);
            btn.transform.SetParent(btnAvatar.transform.parent);
            btn.transform.localScale = Vector3.one;
            btn.gameObject.SetActive(true);
            avatars.Add(btn);
            avatarSelectedImages.Add(btn.transform.Find("Imgcheck").gameObject);
            return btn;
        }
    }
}
