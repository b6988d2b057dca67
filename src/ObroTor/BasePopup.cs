/*
 * Shows and hides a popup through its named tweens, keeping the shared popup mark and touch input
 * in step with the popup panel. OnShow and OnHide start the "Show" or "Hide" tween, and the
 * completion callbacks clear isPlayingTween, hide the object and update the mark and touch state.
 */
using UnityEngine;
using UnityEngine.Events;

namespace ObroTor
{
    /// <summary>
    /// Popups play tweens named "Show" and "Hide" from the ObroTorMyTween components on the
    /// same object. isPlayingTween stops two tweens from overlapping.
    /// </summary>
    public class BasePopup : MonoBehaviour
    {
        private Transform cachedTransform = null;
        [HideInInspector] private ObroTorMyTween[] myTweenList = null;
        bool isPlayingTween = false;

        public Transform transform
        {
            get
            {
                if (cachedTransform == null)
                {
                    // Caches base.transform on first access; this property hides the inherited
                    // transform.
                    cachedTransform = base.transform;
                }
                return cachedTransform;
            }
        }

        void LoadCommonComponents()
        {
            if (myTweenList == null)
            {
                // Tween components are looked up once, on the first StartTween call.
                myTweenList = GetComponents<ObroTorMyTween>();
            }
        }

        #region Virtual Methods
        public virtual void OnShow()
        {
            BSingleton<AudioManager>.Instance.PlayMusicPushButton();
            Singleton<UIManager>.Instance.PopupPanel.ShowMark();
            transform.gameObject.SetActive(true);
            // Moving to the last sibling draws this popup above its siblings.
            transform.SetAsLastSibling();
            // Game touch input is off while the panel reports any popup showing.
            TouchManager.instance.SetActive(!Singleton<UIManager>.Instance.PopupPanel.CheckShowPopup());
            StartTween("Show", OnShowComplete);
        }

        public virtual void OnShowComplete()
        {
            isPlayingTween = false;
        }

        public virtual void OnHide()
        {
            BSingleton<AudioManager>.Instance.PlayMusicButtonClose();
            // An inactive popup plays no tween and never reaches OnHideComplete; only the close
            // sound plays.
            if (gameObject.activeInHierarchy)
            {
                StartTween("Hide", OnHideComplete);
            }
        }

        public virtual void OnHideComplete()
        {
            gameObject.SetActive(false);
            Singleton<UIManager>.Instance.PopupPanel.HideMark();
            isPlayingTween = false;
            TouchManager.instance.SetActive(!Singleton<UIManager>.Instance.PopupPanel.CheckShowPopup());
        }

        void StartTween(string actionName, UnityAction callBack)
        {
            LoadCommonComponents();

            // A hide that arrives while a tween is playing skips the hide tween and completes at
            // once.
            if (actionName.Equals("Hide") && isPlayingTween)
            {
                isPlayingTween = false;
                OnHideComplete();
                return;
            }

            for (int i = 0; i < myTweenList.Length; i++)
            {
                // Once one tween starts, isPlayingTween blocks the rest, so only the first tween
                // with a matching nickName plays.
                if (myTweenList[i].nickName == actionName && !isPlayingTween)
                {
                    myTweenList[i].PlayTween(callBack);
                    isPlayingTween = true;
                }
            }
        }
        #endregion
    }
}
