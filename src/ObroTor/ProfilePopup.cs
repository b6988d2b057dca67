/*
 * Runs the player profile popup, which has two panels: a profile view with balances, nickname, VIP
 * level and avatar, and an avatar chooser grid. Awake resolves every child reference and wires the
 * button handlers, then builds the chooser grid by cloning one template button per avatar returned
 * by ResourcesManager. Show resets to the profile panel and refills it from ObroTorMainPlayerInfo.
 * Picking an avatar sends the id to the server through the GameManager connector. Only the
 * server's reply updates the player info, the popup's avatar image and the lobby avatar.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace ObroTor
{
    public class ProfilePopup : BasePopup
    {
        /// <summary>
        /// The two panels are switched together by OnClickCloseChooseAvatar and
        /// OnClickCloseProfilePopup, so normally only one of them is active.
        /// </summary>
        private GameObject profile, choose_Avatar;

        private Button avatar;
        private Button closeButton;
        private Text nickName;
        private Text vipLv;
        private Text InGameBalance;
        private Text OutGameBalance;
        private Button button_CuuGioi;
        private Button button_LucBao;
        private Button button_ChooseAvatar;
        private ScrollRect scrollRect;
        private GridLayoutGroup grid;
        /// <summary>
        /// Template button for avatar id 0; LoadAllChooseAvatarButton clones it for every other id.
        /// </summary>
        private Button btn_Child;
        private List<Button> chooseAvatarButtons;
        private Image imgVip;

        public ProfilePopup()
        {
        }

        /// <summary>
        /// Every handler and Show read the fields set here, so this must run first; Awake does
        /// that. Calling it again would add each listener a second time, making one click fire its
        /// handler twice.
        /// </summary>
        public void CreateReference()
        {
            this.profile = this.transform.Find("Profile").gameObject;
            this.choose_Avatar = this.transform.Find("Choose_Avatar").gameObject;
            this.nickName = MiniDragonUtils.FindChildByName<Text>(this.gameObject, "Nickname_Text");
            this.avatar = MiniDragonUtils.FindChildByName<Button>(this.gameObject, "Avatar");
            // Clicking the current avatar image opens the chooser panel, not a close action.
            this.avatar.onClick.AddListener(this.OnClickCloseChooseAvatar);
            this.closeButton = MiniDragonUtils.FindChildByName<Button>(this.gameObject, "CloseButton");
            this.closeButton.onClick.AddListener(this.Close);
            this.vipLv = MiniDragonUtils.FindChildByName<Text>(this.gameObject, "VipLv_Text");
            this.InGameBalance = MiniDragonUtils.FindChildByName<Text>(this.gameObject, "InGameBalance_Text");
            this.OutGameBalance = MiniDragonUtils.FindChildByName<Text>(this.gameObject, "OutGameBalance_Text");
            this.button_LucBao = MiniDragonUtils.FindChildByName<Button>(this.gameObject, "Buy_LucBao_Button");
            this.button_LucBao.onClick.AddListener(this.OnClickBuy_LucBao);
            this.button_CuuGioi = MiniDragonUtils.FindChildByName<Button>(this.gameObject, "Buy_CuuGioi_Button");
            this.button_CuuGioi.onClick.AddListener(this.OnClickBuy_CuuGioi);
            this.button_ChooseAvatar = MiniDragonUtils.FindChildByName<Button>(this.gameObject, "ButtonAvatar");
            // This button goes back from the chooser to the profile panel.
            this.button_ChooseAvatar.onClick.AddListener(this.OnClickCloseProfilePopup);
            this.scrollRect = MiniDragonUtils.FindChildByName<ScrollRect>(this.gameObject, "ScrollView");
            this.grid = MiniDragonUtils.FindChildByName<GridLayoutGroup>(this.gameObject, "Grid");
            this.btn_Child = MiniDragonUtils.FindChildByName<Button>(this.gameObject, "AvatarChoose");
            Image iconBalance = MiniDragonUtils.FindChildByName<Image>(gameObject, "IconBalance");
            // The balance icon and the VIP badge visibility are set once here from
            // GateGameTranslate, not on each Show.
            iconBalance.sprite = Singleton<GateGameTranslate>.Instance.GetIconBalance();

            imgVip = MiniDragonUtils.FindChildByName<Image>(this.gameObject, "img_Vip");
            imgVip.gameObject.SetActive(Singleton<GateGameTranslate>.Instance.CheckIsShowVip());
        }


        private void Awake()
        {
            // References must exist first, because the grid builder reads btn_Child and grid.
            this.CreateReference();
            this.LoadAllChooseAvatarButton();
        }

        /// <summary>
        /// Shows the profile popup.
        /// </summary>
        public void Show()
        {
            this.OnShow();
            // Forces the profile panel on every Show, so the popup never reopens on the chooser
            // even if it was closed from there.
            this.OnClickCloseProfilePopup();
            this.SetupProfile();
        }

        /// <summary>
        /// Setups the profile.
        /// </summary>
        private void SetupProfile()
        {
            // Values are copied when the popup is shown; while it stays open, only an avatar
            // change refreshes anything.
            this.OutGameBalance.text = AppUtils.formatMoney4(ObroTorMainPlayerInfo.Instance.OutGameBalance);
            this.InGameBalance.text = AppUtils.formatMoney4(ObroTorMainPlayerInfo.Instance.InGameBalance);
            nickName.text = Singleton<GateGameTranslate>.Instance.FormatNamePlayer(ObroTorMainPlayerInfo.Instance.NickName);
            vipLv.text = ObroTorMainPlayerInfo.Instance.VipName.ToLower();
            avatar.GetComponent<Image>().sprite = BDontDestroySingleton<ResourcesManager>.Instance.LoadAvatar(ObroTorMainPlayerInfo.Instance.AvatarId);
        }

        /// <summary>
        /// Loads all choose avatar button.
        /// </summary>
        private void LoadAllChooseAvatarButton()
        {
            // The list holds the template first, then the clones in id order, so list index equals
            // avatar id.
            chooseAvatarButtons = new List<Button>();

            chooseAvatarButtons.Add(btn_Child);
            this.btn_Child.transform.GetChild(0).GetComponent<Image>().sprite = BDontDestroySingleton<ResourcesManager>.Instance.LoadAvatar(0);
            var totalAvatarCanChoose = BDontDestroySingleton<ResourcesManager>.Instance.LoadAllAvatar().Count;
            // Starts at 1 because the template already stands for id 0. With 5 avatars this makes
            // 4 clones for ids 1 to 4; with a count of 0 or 1 the loop does not run and only the
            // template is shown.
            for (int i = 1; i < totalAvatarCanChoose; i++)
            {
                Button instance_button = UnityEngine.Object.Instantiate(btn_Child);
                instance_button.transform.SetParent(grid.transform);
                // Reset after reparenting, because SetParent keeps world scale by default and the
                // grid's scale could otherwise shrink or grow the clone.
                instance_button.transform.localScale = Vector3.one;
                instance_button.transform.GetChild(0).GetComponent<Image>().sprite = BDontDestroySingleton<ResourcesManager>.Instance.LoadAvatar(i);

                chooseAvatarButtons.Add(instance_button);

                // A C# for loop shares one variable across iterations, so without this
                // per-iteration copy every lambda would see the final value of i.
                int index = i;
                instance_button.onClick.AddListener(() =>
                {
                    Change_Avatar(index);
                });
            }

            // The template's own handler is registered here, separate from the per-clone handlers
            // in the loop.
            btn_Child.onClick.AddListener(OnClickButtonChoose);
        }

        private void OnClickBuy_CuuGioi()
        {
            this.Close();
            Singleton<UIManager>.Instance.PopupPanel.ShowShopPopup(SHOP_STATE.CHANGE_RIK);
        }

        private void OnClickBuy_LucBao()
        {
            this.Close();
            Singleton<UIManager>.Instance.PopupPanel.ShowShopPopup(SHOP_STATE.CHANGE_GEM);
        }

        private void OnClickCloseChooseAvatar()
        {
            // When CheckIsShowAvata returns true, the method stops before switching panels, so
            // clicking the avatar leaves the profile panel as it is.
            if (Singleton<GateGameTranslate>.Instance.CheckIsShowAvata())
                return;

            profile.SetActive(false);
            choose_Avatar.SetActive(true);
            // A vertical normalized position of 1 is the top of the scroll view, so the chooser
            // always opens at its first row.
            this.scrollRect.verticalNormalizedPosition = 1;
        }

        private void OnClickCloseProfilePopup()
        {
            profile.SetActive(true);
            choose_Avatar.SetActive(false);
        }

        private void Change_Avatar(int newAvatarId)
        {
            // Nothing changes locally here; the UI and player info are updated only when the
            // connector invokes the callback.
            BDontDestroySingleton<GameManager>.Instance.Connector.UpdateAvatar(newAvatarId, (resultId) =>
            {
                Change_Avatar_Success(resultId);
            });
        }

        private void Change_Avatar_Success(int newAvatarId)
        {
            // Uses the id passed back in the callback, not the one requested, so local state
            // follows what the server reports.
            ObroTorMainPlayerInfo.Instance.AvatarId = newAvatarId;
            avatar.GetComponent<Image>().sprite = BDontDestroySingleton<ResourcesManager>.Instance.LoadAvatar(ObroTorMainPlayerInfo.Instance.AvatarId);
            // Also refreshes the lobby, which shows the same avatar outside this popup.
            Singleton<UIManager>.Instance.LobbyPanel.UpdateAvatar();
        }

        private void Close()
        {
            // Hiding goes through PopupPanel, so the shop buttons close this popup the same way
            // the close button does.
            Singleton<UIManager>.Instance.PopupPanel.HideProfilePopup();
        }

        private void OnClickButtonChoose()
        {
            Change_Avatar(0);
        }
    }
}
