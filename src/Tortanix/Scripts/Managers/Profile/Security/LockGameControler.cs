using Assets.Scripts.Managers.Profile.Security;
using UnityEngine;
using UnityEngine.UI;

namespace Tortanix.Scripts.Managers.Profile.Security
{
    /// <summary>
    /// Has the same Awake, Show and Hide shape as the other security panels, but every body is
    /// empty.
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
           
        }
        public void Hide()
        {
           
        }
    }
}
