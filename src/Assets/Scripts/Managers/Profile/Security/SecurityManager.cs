/*
 * Builds the security popup's two tab toggles and two panels once in Awake, with both panels
 * hidden. Show opens the popup on the safe vault tab, and ShowTab keeps the toggles and panels in
 * step, so exactly one of the two panels is shown at a time. Each panel receives this manager when
 * it is shown.
 */
using Tortanix.Scripts.Managers.Profile.Security;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Managers.Profile.Security
{
    /// <summary>
    /// The security popup: one tab toggle for each Securitycomponent. The safe vault and the game
    /// lock have panels; the login security tab has none in the code.
    /// </summary>
    public class SecurityManager : MonoBehaviour
    {
        private Toggle _tgSafeVault;
        private Toggle _tgLockGame;
        private SafeVaultControler _safeVault;
        private LockGameControler _lockGame;

        private void Awake()
        {
            // Each toggle is found under Tabs by the text of its Securitycomponent value, so a
            // child object must carry exactly that name.
            _tgSafeVault = transform.Find("Tabs/" + Securitycomponent.SafeVault).GetComponent<Toggle>();
            _tgLockGame = transform.Find("Tabs/" + Securitycomponent.LockGame).GetComponent<Toggle>();
            _safeVault = Panel<SafeVaultControler>("SafeVault");
            _lockGame = Panel<LockGameControler>("LockGame");
            // Only a change to on acts, so a toggle being switched off never hides a panel by
            // itself; the toggle switched on does that through ShowTab.
            _tgSafeVault.onValueChanged.AddListener(isOn => { if (isOn) ShowTab(Securitycomponent.SafeVault); });
            _tgLockGame.onValueChanged.AddListener(isOn => { if (isOn) ShowTab(Securitycomponent.LockGame); });
            transform.Find("BtnClose").GetComponent<Button>().onClick.AddListener(() => gameObject.SetActive(false));
        }

        private T Panel<T>(string name) where T : Component
        {
            GameObject panel = transform.Find(name).gameObject;
            // Hiding here means neither panel is visible until ShowTab picks one.
            panel.SetActive(false);
            return panel.GetComponent<T>();
        }

        public void Show()
        {
            gameObject.SetActive(true);
            ShowTab(Securitycomponent.SafeVault);
        }

        private void ShowTab(Securitycomponent tab)
        {
            // SetIsOnWithoutNotify updates the toggles without firing the listeners set in Awake,
            // which would otherwise call ShowTab again from inside ShowTab.
            _tgSafeVault.SetIsOnWithoutNotify(tab == Securitycomponent.SafeVault);
            _tgLockGame.SetIsOnWithoutNotify(tab == Securitycomponent.LockGame);
            if (tab == Securitycomponent.SafeVault)
            {
                // The other panel is hidden before this one is shown, so switching tabs never
                // leaves both open.
                _lockGame.Hide();
                _safeVault.Show(this);
            }
            else
            {
                _safeVault.Hide();
                _lockGame.Show(this);
            }
        }
    }
}
