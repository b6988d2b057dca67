/*
 * Shows the account's name, balance and avatar, refreshed every frame while the data panel is
 * active. Its buttons open the avatar, details and password forms. Show picks which part is
 * visible and stores a close callback, which Hide calls after deactivating the whole object.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Tortanix.Scripts.Managers.Profile.Profile.Controler
{
    /// <summary>
    /// The profile: the account's data, with the avatar, details and password forms it opens.
    /// </summary>
    public class InfoProfileControler : MonoBehaviour
    {
        private GameObject _infoData;
        private Text _txtName;
        private Text _txtBalance;
        private Image _imgAvatar;
        private ChangeAvatarControler _changeAvatar;
        private UpdateMyInfoControler _updateMyInfo;
        private ChangePasswordControler _changePassword;
        /// <summary>
        /// Callback from the last Show. It is kept, so every later Hide calls it again.
        /// </summary>
        private Action _onClose;

        private void Awake()
        {
            _infoData = transform.Find("InfoData").gameObject;
            _txtName = _infoData.transform.Find("TxtName").GetComponent<Text>();
            _txtBalance = _infoData.transform.Find("TxtBalance").GetComponent<Text>();
            _imgAvatar = _infoData.transform.Find("ImgAvatar").GetComponent<Image>();
            _changeAvatar = Panel<ChangeAvatarControler>("ChangeAvatar");
            _updateMyInfo = Panel<UpdateMyInfoControler>("UpdateMyInfo");
            _changePassword = Panel<ChangePasswordControler>("ChangePassword");
            _infoData.transform.Find("BtnAvatar").GetComponent<Button>().onClick.AddListener(() => _changeAvatar.gameObject.SetActive(true));
            // Reopens through Show with the details form, passing on the stored callback so
            // closing still reaches the original caller.
            _infoData.transform.Find("BtnUpdateInfo").GetComponent<Button>().onClick.AddListener(() => Show(InfoProfileComponent.InfoInput, _onClose));
            _infoData.transform.Find("BtnPassword").GetComponent<Button>().onClick.AddListener(() => _changePassword.gameObject.SetActive(true));
            transform.Find("BtnClose").GetComponent<Button>().onClick.AddListener(Hide);
        }

        /// <summary>
        /// A form that starts hidden, made and woken while hidden.
        /// </summary>
        private T Panel<T>(string name) where T : Component
        {
            // The form is deactivated before its component is returned, so it stays hidden until a
            // button or Show turns it on.
            GameObject panel = transform.Find(name).gameObject;
            panel.SetActive(false);
            return panel.GetComponent<T>();
        }

        private void Update()
        {
            // Refreshing every frame lets a new name, balance or avatar appear without any event.
            if (_infoData.activeSelf)
            {
                ShowData();
            }
        }

        public void Show(InfoProfileComponent component, Action onClose)
        {
            _onClose = onClose;
            gameObject.SetActive(true);
            // Any component other than InfoData hides the data panel, and that also stops the
            // per-frame refresh.
            _infoData.SetActive(component == InfoProfileComponent.InfoData);
            // Only InfoInput opens the details form; every other choice hides it.
            if (component == InfoProfileComponent.InfoInput)
            {
                _updateMyInfo.Show(this);
            }
            else
            {
                _updateMyInfo.Hide();
            }
        }

        private void ShowData()
        {
            var account = BDontDestroySingleton<GameManager>.Instance.AccountInfo;
            if (account == null)
            {
                // Nothing is written before the account is loaded, so the last texts stay.
                return;
            }
            _txtName.text = account.Username;
            _txtBalance.text = Utils.NumberGroup(account.ZonBalance);
            _imgAvatar.sprite = BDontDestroySingleton<ResourcesManager>.Instance.LoadAvatar(account.AvatarID);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
            // The object is deactivated first, so the callback runs with the profile already
            // hidden.
            if (_onClose != null)
            {
                _onClose();
            }
        }
    }
}
