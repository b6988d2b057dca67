using Assets.Scripts.Managers.Profile.Security;
using UnityEngine;
using UnityEngine.UI;

namespace Tortanix.Scripts.Managers.Profile.Security
{
    /// <summary>
    /// Has the same Awake, Show and Hide shape as the other security panels. Show and Hide do what
    /// theirs do; nothing says what the lock itself does, so the other bodies are empty.
    /// </summary>
    public class LockGameControler : MonoBehaviour
    {
       
        void Awake()
        {
            InitComponent();
            RegisterForEvent();
        }

        private void InitComponent()
        {
           
        }

        private void RegisterForEvent()
        {
           
        }

        public void Show(SecurityManager panel)
        {
            if (gameObject != null)
            {
                gameObject.SetActive(true);
            }
        }
        public void Hide()
        {
            if (gameObject != null)
            {
                gameObject.SetActive(false);
            }
        }
    }
}
