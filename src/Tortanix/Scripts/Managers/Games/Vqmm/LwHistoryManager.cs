/*
 * Singleton that shows and hides the lucky wheel history panel. The first Show adds the container
 * component to the first child, and later calls reuse it. Show passes the list to the container's
 * Init. Hide before any Show does nothing.
 */
using System.Collections.Generic;
using Tortanix.Scripts.Configs;
using Tortanix.Scripts.Managers;
using Tortanix.Scripts.Models.Games.Vqmm;
using UnityEngine;
namespace Tortanix.Scripts.Managers.Games.Vqmm
{
    public class LwHistoryManager : BSingleton<LwHistoryManager>
    {
        private LwHistoryContainer _Container;
        public void Show(List<HistoryModelElement> model)
        {
            if (_Container == null)
            {
                // The container is cached, so AddComponent runs only once for each manager.
                _Container = transform.GetChild(0).gameObject.AddComponent<LwHistoryContainer>();
            }
            _Container.gameObject.SetActive(true);
            _Container.Init(model);
        }
        public void Hide()
        {
            if (_Container != null)
            {
                _Container.gameObject.SetActive(false);
            }
        }
    }
}
