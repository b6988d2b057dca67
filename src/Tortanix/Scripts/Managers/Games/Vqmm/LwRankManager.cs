/*
 * Singleton that shows and hides the top-rank panel. It adds the container to the first child on
 * the first Show and reuses it. Only the model's List reaches the container.
 */
using Tortanix.Scripts.Managers;
using System.Collections.Generic;
using Tortanix.Scripts.Models.Games.Vqmm;
using UnityEngine;

namespace Tortanix.Scripts.Managers.Games.Vqmm
{
    public class LwRankManager : BSingleton<LwRankManager>
    {
        private LwRankContainer _Container;
        public void Show(LwTopRankModel model)
        {
            if (_Container == null)
            {
                _Container = transform.GetChild(0).gameObject.AddComponent<LwRankContainer>();
            }
            _Container.gameObject.SetActive(true);
            // A null model throws here, before any rows are filled.
            _Container.Init(model.List);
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
