/*
 * Gives the game controller lazy access to every UI view of the slot game. Each property loads its
 * object through VQZManager on first use and caches it in a field. Popup views also run their Init
 * once on load and are moved to the last sibling on every access, so the most recently used popup
 * draws on top. Start turns on the background and the always-visible views.
 */
using UnityEngine;

namespace Tortanix.Scripts.Manager.Games.VQZ
{
    public class GameView : VQZBehaviour
    {
        /// <summary>
        /// Base views are loaded with LoadGameObject and get no Init call here; the component is
        /// fetched again on every access.
        /// </summary>
        public NormalView NormalView
        {
            get
            {
                if (m_NormalView == null)
                {
                    BSingleton<VQZManager>.Instance.LoadGameObject(GameViewName.NormalView, out m_NormalView);
                }
                return m_NormalView.GetComponent<NormalView>();
            }
        }

        public MenuView MenuView
        {
            get
            {
                if (m_MenuView == null)
                {
                    BSingleton<VQZManager>.Instance.LoadGameObject(GameViewName.MenuView, out m_MenuView);
                }
                return m_MenuView.GetComponent<MenuView>();
            }
        }

        public HeaderView HeaderView
        {
            get
            {
                if (m_HeaderView == null)
                {
                    BSingleton<VQZManager>.Instance.LoadGameObject(GameViewName.HeaderView, out m_HeaderView);
                }
                return m_HeaderView.GetComponent<HeaderView>();
            }
        }

        /// <summary>
        /// EffectMinimize is a base view, but unlike the others its Init runs once when it is first
        /// loaded.
        /// </summary>
        public EffectMinimize EffectMinimize
        {
            get
            {
                if (m_EffectMinimize == null)
                {
                    BSingleton<VQZManager>.Instance.LoadGameObject(GameViewName.EffectMinimize, out m_EffectMinimize);
                    m_EffectMinimize.GetComponent<EffectMinimize>().Init();
                }
                return m_EffectMinimize.GetComponent<EffectMinimize>();
            }
        }
        /// <summary>
        /// Popups are loaded with LoadObjectPopup; Init runs only when the field is null, so a view
        /// is set up once and then reused. Because Unity treats a destroyed object as null, a
        /// destroyed view is loaded and set up again.
        /// </summary>
        public BonusView BonusView
        {
            get
            {
                if (m_BonusView == null)
                {
                    BSingleton<VQZManager>.Instance.LoadObjectPopup(GameViewName.BonusView, out m_BonusView);
                    m_BonusView.GetComponent<BonusView>().Init();
                }
                // Moved to the end of its parent's children on every access, so a popup read by
                // the controller draws over the others; reading a property therefore also changes
                // draw order.
                m_BonusView.transform.SetAsLastSibling();
                return m_BonusView.GetComponent<BonusView>();
            }
        }
        public X2View X2View
        {
            get
            {
                if (m_X2View == null)
                {
                    BSingleton<VQZManager>.Instance.LoadObjectPopup(GameViewName.X2View, out m_X2View);
                    m_X2View.GetComponent<X2View>().Init();
                }
                m_X2View.transform.SetAsLastSibling();
                return m_X2View.GetComponent<X2View>();
            }
        }
        /// <summary>
        /// FreeSpinView depends on this being its only Init call, because its fields are set there.
        /// </summary>
        public FreeSpinView FreeView
        {
            get
            {
                if (m_FreeSpinView == null)
                {
                    BSingleton<VQZManager>.Instance.LoadObjectPopup(GameViewName.FreeSpinView, out m_FreeSpinView);
                    m_FreeSpinView.GetComponent<FreeSpinView>().Init();
                }
                m_FreeSpinView.transform.SetAsLastSibling();
                return m_FreeSpinView.GetComponent<FreeSpinView>();
            }
        }
        public AutoSpinView AutoView
        {
            get
            {
                if (m_AutoSpinView == null)
                {
                    BSingleton<VQZManager>.Instance.LoadObjectPopup(GameViewName.AutoSpinView, out m_AutoSpinView);
                    m_AutoSpinView.GetComponent<AutoSpinView>().Init();
                }
                m_AutoSpinView.transform.SetAsLastSibling();
                return m_AutoSpinView.GetComponent<AutoSpinView>();
            }
        }
        public EffectView EffectView
        {
            get
            {
                if (m_EffectView == null)
                {
                    BSingleton<VQZManager>.Instance.LoadObjectPopup(GameViewName.EffectView, out m_EffectView);
                    m_EffectView.GetComponent<EffectView>().Init();
                }
                m_EffectView.transform.SetAsLastSibling();
                return m_EffectView.GetComponent<EffectView>();
            }
        }
        public ChangeBetView ChangeBetView
        {
            get
            {
                if (m_ChangeBetView == null)
                {
                    BSingleton<VQZManager>.Instance.LoadObjectPopup(GameViewName.ChangeBetView, out m_ChangeBetView);
                    m_ChangeBetView.GetComponent<ChangeBetView>().Init();
                }
                m_ChangeBetView.transform.SetAsLastSibling();
                return m_ChangeBetView.GetComponent<ChangeBetView>();
            }
        }
        public GuideView GuideView
        {
            get
            {
                if (m_GuideView == null)
                {
                    BSingleton<VQZManager>.Instance.LoadObjectPopup(GameViewName.GuideView, out m_GuideView);
                    m_GuideView.GetComponent<GuideView>().Init();
                }
                m_GuideView.transform.SetAsLastSibling();
                return m_GuideView.GetComponent<GuideView>();
            }
        }
        /// <summary>
        /// The controller's message handler reads this property, so each shown message also brings
        /// this popup to the front.
        /// </summary>
        public MessageView MessageView
        {
            get
            {
                if (m_MessageView == null)
                {
                    BSingleton<VQZManager>.Instance.LoadObjectPopup(GameViewName.MessageView, out m_MessageView);
                    m_MessageView.GetComponent<MessageView>().Init();
                }
                m_MessageView.transform.SetAsLastSibling();
                return m_MessageView.GetComponent<MessageView>();
            }
        }

        /// <summary>
        /// Returned as a bare GameObject, with no component lookup or Init.
        /// </summary>
        public GameObject BackGround
        {
            get
            {
                if (m_BackGround == null)
                {
                    BSingleton<VQZManager>.Instance.LoadGameObject(GameViewName.BackGroundVQZ, out m_BackGround);
                }
                return m_BackGround;
            }
        }

        /// <summary>
        /// The background is turned on before the other views, so it is loaded first.
        /// </summary>
        private void Start()
        {
            BackGround.SetActive(true);
            InitView();
        }

        /// <summary>
        /// Accessing each property here loads the view if needed. EffectMinimize is moved last so
        /// it draws above the base views loaded before it.
        /// </summary>
        void InitView()
        {
            NormalView.gameObject.SetActive(true);
            HeaderView.gameObject.SetActive(true);
            MenuView.gameObject.SetActive(true);
            EffectMinimize.gameObject.SetActive(true);
            EffectMinimize.transform.SetAsLastSibling();
        }

        /// <summary>
        /// Cached instances behind the properties; each stays null until its property is first
        /// read.
        /// </summary>
        GameObject m_BonusView;
        GameObject m_X2View;
        GameObject m_FreeSpinView;
        GameObject m_AutoSpinView;
        GameObject m_NormalView;
        GameObject m_MenuView;
        GameObject m_HeaderView;
        GameObject m_EffectView;
        GameObject m_ChangeBetView;
        GameObject m_GuideView;
        GameObject m_MessageView;
        GameObject m_EffectMinimize;

        GameObject m_BackGround;
    }
}
