/*
 * Sound and music settings popup that keeps no on/off state of its own. Start finds the child
 * buttons and images by name, loads the four sprites and wires the clicks, then syncs every visual
 * with AudioManager. Each toggle flips the flag inside AudioManager first and then redraws only
 * its own row from that flag, so the popup matches the manager's flags after every click. The on
 * and off buttons of a pair call the same handler, and only one of the pair is active at a time.
 */
namespace ObroTor
{
	public class SettingPopup : BasePopup
	{
		private UnityEngine.UI.Image soundIcon;
		private UnityEngine.UI.Image musicIcon;
		private UnityEngine.Sprite soundOnSprite;
		private UnityEngine.Sprite soundOffSprite;
		private UnityEngine.Sprite musicOnSprite;
		private UnityEngine.Sprite musicOffSprite;
		private UnityEngine.UI.Button soundOnButton;
		private UnityEngine.UI.Button soundOffButton;
		private UnityEngine.UI.Button musicOnButton;
		private UnityEngine.UI.Button musicOffButton;
		private UnityEngine.UI.Image soundOnImage;
		private UnityEngine.UI.Image soundOffImage;
		private UnityEngine.UI.Image musicOnImage;
		private UnityEngine.UI.Image musicOffImage;
		private UnityEngine.UI.Button closeButton;
		private void FindReferences()
		{
			this.soundOnButton = MiniDragonUtils.FindChildByName<UnityEngine.UI.Button>(base.gameObject, StringDecryptor.Decrypt(611305009));
			this.soundOnButton.onClick.AddListener(new UnityEngine.Events.UnityAction(this.OnToggleSound));
			this.soundOffButton = MiniDragonUtils.FindChildByName<UnityEngine.UI.Button>(base.gameObject, StringDecryptor.Decrypt(611304980));
			this.soundOffButton.onClick.AddListener(new UnityEngine.Events.UnityAction(this.OnToggleSound));
			this.musicOnButton = MiniDragonUtils.FindChildByName<UnityEngine.UI.Button>(base.gameObject, StringDecryptor.Decrypt(611305082));
			this.musicOnButton.onClick.AddListener(new UnityEngine.Events.UnityAction(this.OnToggleMusic));
			this.musicOffButton = MiniDragonUtils.FindChildByName<UnityEngine.UI.Button>(base.gameObject, StringDecryptor.Decrypt(611305049));
			this.musicOffButton.onClick.AddListener(new UnityEngine.Events.UnityAction(this.OnToggleMusic));
			this.closeButton = MiniDragonUtils.FindChildByName<UnityEngine.UI.Button>(base.gameObject, StringDecryptor.Decrypt(611286426));
			this.closeButton.onClick.AddListener(new UnityEngine.Events.UnityAction(this.Hide));
			this.soundIcon = MiniDragonUtils.FindChildByName<UnityEngine.UI.Image>(base.gameObject, StringDecryptor.Decrypt(611305151));
			this.musicIcon = MiniDragonUtils.FindChildByName<UnityEngine.UI.Image>(base.gameObject, StringDecryptor.Decrypt(611305128));
			this.soundOnImage = MiniDragonUtils.FindChildByName<UnityEngine.UI.Image>(base.gameObject, StringDecryptor.Decrypt(611305109));
			this.soundOffImage = MiniDragonUtils.FindChildByName<UnityEngine.UI.Image>(base.gameObject, StringDecryptor.Decrypt(611305208));
			this.musicOnImage = MiniDragonUtils.FindChildByName<UnityEngine.UI.Image>(base.gameObject, StringDecryptor.Decrypt(611305182));
			this.musicOffImage = MiniDragonUtils.FindChildByName<UnityEngine.UI.Image>(base.gameObject, StringDecryptor.Decrypt(611305277));
			this.soundOnSprite = PrefabManager.LoadPopupSprite(StringDecryptor.Decrypt(611305251));
			this.soundOffSprite = PrefabManager.LoadPopupSprite(StringDecryptor.Decrypt(611305341));
			this.musicOnSprite = PrefabManager.LoadPopupSprite(StringDecryptor.Decrypt(611305310));
			this.musicOffSprite = PrefabManager.LoadPopupSprite(StringDecryptor.Decrypt(611305400));
		}
		public void Start()
		{
			// FindReferences must run first, because RefreshStatus reads every field it assigns.
			this.FindReferences();
			this.RefreshStatus();
		}
		/// <summary>
		/// Only calls the base show; the rows are not redrawn here, so they show the state from
		/// Start or from the last toggle made through this popup.
		/// </summary>
		public void Show()
		{
			base.OnShow();
		}
		public void Hide()
		{
			// Closing goes through the popup panel rather than deactivating this object directly.
			Singleton<UIManager>.Instance.PopupPanel.HideSettingPopup();
		}
		private void RefreshStatus()
		{
			this.RefreshSound();
			this.RefreshMusic();
		}
		private void OnToggleSound()
		{
			// The flag is flipped before the redraw so RefreshSound reads the new value.
			BSingleton<AudioManager>.Instance.ChangeStatusPlaySound();
			this.RefreshSound();
		}
		/// <summary>
		/// Shows exactly one of each on/off pair and sets the icon to match. Example: with sound
		/// off, the off image and off button are active, the on pair is hidden, and the icon uses
		/// the off sprite.
		/// </summary>
		private void RefreshSound()
		{
			if (!BSingleton<AudioManager>.Instance.GetBoolPlaySound())
			{
				this.soundOnImage.gameObject.SetActive(false);
				this.soundOffImage.gameObject.SetActive(true);
				this.soundOnButton.gameObject.SetActive(false);
				this.soundOffButton.gameObject.SetActive(true);
				this.soundIcon.sprite = this.soundOffSprite;
			}
			else
			{
				this.soundOnImage.gameObject.SetActive(true);
				this.soundOffImage.gameObject.SetActive(false);
				this.soundOnButton.gameObject.SetActive(true);
				this.soundOffButton.gameObject.SetActive(false);
				this.soundIcon.sprite = this.soundOnSprite;
			}
		}
		private void OnToggleMusic()
		{
			// The flag is flipped before the redraw so RefreshMusic reads the new value.
			BSingleton<AudioManager>.Instance.ChangeStatusPlayMusic();
			this.RefreshMusic();
		}
		/// <summary>
		/// Same layout rule as RefreshSound, driven by the music flag instead of the sound flag.
		/// </summary>
		private void RefreshMusic()
		{
			if (!BSingleton<AudioManager>.Instance.GetBoolPlayMusic())
			{
				this.musicOnImage.gameObject.SetActive(false);
				this.musicOffImage.gameObject.SetActive(true);
				this.musicOnButton.gameObject.SetActive(false);
				this.musicOffButton.gameObject.SetActive(true);
				this.musicIcon.sprite = this.musicOffSprite;
			}
			else
			{
				this.musicOnImage.gameObject.SetActive(true);
				this.musicOffImage.gameObject.SetActive(false);
				this.musicOnButton.gameObject.SetActive(true);
				this.musicOffButton.gameObject.SetActive(false);
				this.musicIcon.sprite = this.musicOnSprite;
			}
		}
	}
}
