/*
 * Loads each Farm view prefab lazily the first time its property is read and caches the object in
 * a field. Persistent views go through FarmManager.LoadGameObject and popups through
 * LoadObjectPopup. Popup properties call the view's Init once right after loading and move the
 * popup to the last sibling on every read, so the most recently read popup draws above the others.
 * Start turns on the background and the always-visible normal, header, menu and minimize-effect
 * views; the other popups load only when some code first reads them. Each getter checks its field
 * against null, so an object that has been destroyed is loaded again on the next read.
 */
using UnityEngine;

namespace Tortanix.Scripts.Manager.Games.Farm
{
    public class GameView : FarmBehaviour
    {
        // ### VARIABLES ### //
        private GameObject _objNormalView;
        private GameObject _objBonusPopup;
        private GameObject _objX2Popup;
        private GameObject _objFreepinPopup;
        private GameObject _objAutoPopup;
        private GameObject _objEffectPopup;
        private GameObject _objMenuView;
        private GameObject _objHeaderView;
        private GameObject _objEffectMinimize;
        private GameObject _objChangeBetPopup;
        private GameObject _objGuidePopup;
        private GameObject _objMessagePopup;
        private GameObject _objBackGround;

        #region PROPERTIES

        /// <summary>
        /// Persistent views such as this one are neither given Init nor reordered; only the popups
        /// are.
        /// </summary>
        public NormalView NormalView
        {
            get
            {
                if (_objNormalView == null)
                {
                    FarmManager.Instance.LoadGameObject(FarmKeyword.ViewPopup.NormalSlotView, out _objNormalView);
                }

                return _objNormalView.GetComponent<NormalView>();
            }
        }

        public MenuView MenuView
        {
            get
            {
                if (_objMenuView == null)
                {
                    FarmManager.Instance.LoadGameObject(FarmKeyword.ViewPopup.MenuViewPopup, out _objMenuView);
                }

                return _objMenuView.GetComponent<MenuView>();
            }
        }

        public HeaderView HeaderView
        {
            get
            {
                if (_objHeaderView == null)
                {
                    FarmManager.Instance.LoadGameObject(FarmKeyword.ViewPopup.HeaderViewPopup, out _objHeaderView);
                }

                return _objHeaderView.GetComponent<HeaderView>();
            }
        }

        /// <summary>
        /// Unlike the other persistent views, this one is given Init once right after loading.
        /// </summary>
        public EffectMinimize EffectMinimize
        {
            get
            {
                if (_objEffectMinimize == null)
                {
                    FarmManager.Instance.LoadGameObject(FarmKeyword.ViewPopup.EffectMinimizePopup,
                        out _objEffectMinimize);
                    _objEffectMinimize.GetComponent<EffectMinimize>().Init();
                }

                return _objEffectMinimize.GetComponent<EffectMinimize>();
            }
        }

        public BonusView BonusView
        {
            get
            {
                if (_objBonusPopup == null)
                {
                    FarmManager.Instance.LoadObjectPopup(FarmKeyword.ViewPopup.BonusViewPopup,
                        out _objBonusPopup);
                    _objBonusPopup.GetComponent<BonusView>().Init();
                }

                // Reading the property, even just to update text, moves this popup to the front of
                // its siblings.
                _objBonusPopup.transform.SetAsLastSibling();
                return _objBonusPopup.GetComponent<BonusView>();
            }
        }

        public X2View X2View
        {
            get
            {
                if (_objX2Popup == null)
                {
                    FarmManager.Instance.LoadObjectPopup(FarmKeyword.ViewPopup.X2ViewPopup, out _objX2Popup);
                    _objX2Popup.GetComponent<X2View>().Init();
                }

                _objX2Popup.transform.SetAsLastSibling();
                return _objX2Popup.GetComponent<X2View>();
            }
        }

        public FreeSpinView FreeView
        {
            get
            {
                if (_objFreepinPopup == null)
                {
                    FarmManager.Instance.LoadObjectPopup(FarmKeyword.ViewPopup.FreeSpinViewPopup, out _objFreepinPopup);
                    _objFreepinPopup.GetComponent<FreeSpinView>().Init();
                }

                _objFreepinPopup.transform.SetAsLastSibling();
                return _objFreepinPopup.GetComponent<FreeSpinView>();
            }
        }

        public AutoSpinView AutoView
        {
            get
            {
                if (_objAutoPopup == null)
                {
                    FarmManager.Instance.LoadObjectPopup(FarmKeyword.ViewPopup.AutoViewPopup, out _objAutoPopup);
                    _objAutoPopup.GetComponent<AutoSpinView>().Init();
                }

                _objAutoPopup.transform.SetAsLastSibling();
                return _objAutoPopup.GetComponent<AutoSpinView>();
            }
        }

        public EffectView EffectView
        {
            get
            {
                if (_objEffectPopup == null)
                {
                    FarmManager.Instance.LoadObjectPopup(FarmKeyword.ViewPopup.EffectViewPopup, out _objEffectPopup);
                    _objEffectPopup.GetComponent<EffectView>().Init();
                }

                _objEffectPopup.transform.SetAsLastSibling();
                return _objEffectPopup.GetComponent<EffectView>();
            }
        }

        public ChangeBetView ChangeBetView
        {
            get
            {
                if (_objChangeBetPopup == null)
                {
                    FarmManager.Instance.LoadObjectPopup(FarmKeyword.ViewPopup.ChangeBetViewPopup,
                        out _objChangeBetPopup);
                    _objChangeBetPopup.GetComponent<ChangeBetView>().Init();
                }

                _objChangeBetPopup.transform.SetAsLastSibling();
                return _objChangeBetPopup.GetComponent<ChangeBetView>();
            }
        }

        public GuideView GuideView
        {
            get
            {
                if (_objGuidePopup == null)
                {
                    FarmManager.Instance.LoadObjectPopup(FarmKeyword.ViewPopup.GuideViewPopup, out _objGuidePopup);
                    _objGuidePopup.GetComponent<GuideView>().Init();
                }

                _objGuidePopup.transform.SetAsLastSibling();
                return _objGuidePopup.GetComponent<GuideView>();
            }
        }

        public MessageView MessageView
        {
            get
            {
                if (_objMessagePopup == null)
                {
                    FarmManager.Instance.LoadObjectPopup(FarmKeyword.ViewPopup.MessageViewPopup, out _objMessagePopup);
                    _objMessagePopup.GetComponent<MessageView>().Init();
                }

                _objMessagePopup.transform.SetAsLastSibling();
                return _objMessagePopup.GetComponent<MessageView>();
            }
        }

        public GameObject BackGround
        {
            get
            {
                if (_objBackGround == null)
                {
                    // The background is loaded by a literal object name instead of a FarmKeyword
                    // key.
                    FarmManager.Instance.LoadGameObject("ImgBackGround2", out _objBackGround);
                }

                return _objBackGround;
            }
        }
        #endregion

        // ### METHODS ### //
        void Start()
        {
            // The background is enabled before the other views so that they are drawn over it.
            BackGround.SetActive(true);
            Init();
        }

        private void Init()
        {
            NormalView.gameObject.SetActive(true);
            HeaderView.gameObject.SetActive(true);
            MenuView.gameObject.SetActive(true);
            EffectMinimize.gameObject.SetActive(true);
            // After the persistent views are enabled, the minimize effect is moved above them.
            EffectMinimize.transform.SetAsLastSibling();
        }
    }
}
