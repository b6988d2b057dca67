/*
 * Loads each game view the first time it is accessed and keeps it. Each property checks its cached
 * GameObject, loads the prefab through CowboyManager when it is missing, runs Init once for views
 * that need it and returns the component. Screen-level views use LoadGameObject, while popups use
 * LoadObjectPopup and are moved to the last sibling on every access so they draw above their
 * siblings. Start activates the background and the main views, which loads them at once; popups
 * load only when first used.
 */
using UnityEngine;

namespace Tortanix.Scripts.Manager.Games.Cowboy
{
	public class GameView : CowboyBehaviour
	{
		/// <summary>
		/// The background is activated first, so it is loaded before the main views that GetView
		/// creates.
		/// </summary>
		private void Start()
		{
			this.BackGround.SetActive(true);
			this.GetView();
		}

		/// <summary>
		/// Unity's overloaded == treats a destroyed object as null, so a destroyed view is loaded
		/// again on its next access. GetComponent runs on every access, not only the first.
		/// </summary>
		public NormalView NormalView
		{
			get
			{
				if (this.normalViewObject == null)
				{
					CowboyManager.Instance.LoadGameObject(CowboyConst.NormalViewPrefab, out this.normalViewObject);
				}
				return this.normalViewObject.GetComponent<NormalView>();
			}
		}

		/// <summary>
		/// Init runs only right after loading, not on later accesses, so setup happens once per
		/// loaded instance.
		/// </summary>
		public AccumulateView AccumulateView
		{
			get
			{
				if (this.accumulateViewObject == null)
				{
					CowboyManager.Instance.LoadGameObject(CowboyConst.AccumulateViewPrefab, out this.accumulateViewObject);
					this.accumulateViewObject.GetComponent<AccumulateView>().Init();
				}
				return this.accumulateViewObject.GetComponent<AccumulateView>();
			}
		}

		public MenuView MenuView
		{
			get
			{
				if (this.menuViewObject == null)
				{
					CowboyManager.Instance.LoadGameObject(CowboyConst.MenuViewPrefab, out this.menuViewObject);
				}
				return this.menuViewObject.GetComponent<MenuView>();
			}
		}

		public HeaderView HeaderView
		{
			get
			{
				if (this.headerViewObject == null)
				{
					CowboyManager.Instance.LoadGameObject(CowboyConst.HeaderViewPrefab, out this.headerViewObject);
				}
				return this.headerViewObject.GetComponent<HeaderView>();
			}
		}

		public EffectMinimize EffectMinimize
		{
			get
			{
				if (this.effectMinimizeObject == null)
				{
					CowboyManager.Instance.LoadGameObject(CowboyConst.EffectMinimizePrefab, out this.effectMinimizeObject);
					this.effectMinimizeObject.GetComponent<EffectMinimize>().Init();
				}
				return this.effectMinimizeObject.GetComponent<EffectMinimize>();
			}
		}

		/// <summary>
		/// Popups load through LoadObjectPopup, and every access moves them to the last sibling, so
		/// the most recently accessed popup draws on top.
		/// </summary>
		public BonusView BonusView
		{
			get
			{
				if (this.bonusViewObject == null)
				{
					CowboyManager.Instance.LoadObjectPopup(CowboyConst.BonusViewPrefab, out this.bonusViewObject);
					this.bonusViewObject.GetComponent<BonusView>().Init();
				}
				this.bonusViewObject.transform.SetAsLastSibling();
				return this.bonusViewObject.GetComponent<BonusView>();
			}
		}

		public X2View X2View
		{
			get
			{
				if (this.x2ViewObject == null)
				{
					CowboyManager.Instance.LoadObjectPopup(CowboyConst.X2ViewPrefab, out this.x2ViewObject);
					this.x2ViewObject.GetComponent<X2View>().Init();
				}
				this.x2ViewObject.transform.SetAsLastSibling();
				return this.x2ViewObject.GetComponent<X2View>();
			}
		}

		public FreeSpinView FreeView
		{
			get
			{
				if (this.freeViewObject == null)
				{
					CowboyManager.Instance.LoadObjectPopup(CowboyConst.FreeSpinViewPrefab, out this.freeViewObject);
					this.freeViewObject.GetComponent<FreeSpinView>().Init();
				}
				this.freeViewObject.transform.SetAsLastSibling();
				return this.freeViewObject.GetComponent<FreeSpinView>();
			}
		}

		public AutoSpinView AutoView
		{
			get
			{
				if (this.autoViewObject == null)
				{
					CowboyManager.Instance.LoadObjectPopup(CowboyConst.AutoSpinViewPrefab, out this.autoViewObject);
					this.autoViewObject.GetComponent<AutoSpinView>().Init();
				}
				this.autoViewObject.transform.SetAsLastSibling();
				return this.autoViewObject.GetComponent<AutoSpinView>();
			}
		}

		public AccumulateResult AccumulateResult
		{
			get
			{
				if (this.accumulateResultObject == null)
				{
					CowboyManager.Instance.LoadObjectPopup(CowboyConst.AccumulateResultPrefab, out this.accumulateResultObject);
					this.accumulateResultObject.GetComponent<AccumulateResult>().Init();
				}
				this.accumulateResultObject.transform.SetAsLastSibling();
				return this.accumulateResultObject.GetComponent<AccumulateResult>();
			}
		}

		public EffectView EffectView
		{
			get
			{
				if (this.effectViewObject == null)
				{
					CowboyManager.Instance.LoadObjectPopup(CowboyConst.EffectViewPrefab, out this.effectViewObject);
					this.effectViewObject.GetComponent<EffectView>().Init();
				}
				this.effectViewObject.transform.SetAsLastSibling();
				return this.effectViewObject.GetComponent<EffectView>();
			}
		}

		public ChangeBetView ChangeBetView
		{
			get
			{
				if (this.changeBetViewObject == null)
				{
					CowboyManager.Instance.LoadObjectPopup(CowboyConst.ChangeBetViewPrefab, out this.changeBetViewObject);
					this.changeBetViewObject.GetComponent<ChangeBetView>().Init();
				}
				this.changeBetViewObject.transform.SetAsLastSibling();
				return this.changeBetViewObject.GetComponent<ChangeBetView>();
			}
		}

		/// <summary>
		/// This getter is what runs GuideView.Init, which Show depends on, so the guide should be
		/// reached through this property.
		/// </summary>
		public GuideView GuideView
		{
			get
			{
				if (this.guideViewObject == null)
				{
					CowboyManager.Instance.LoadObjectPopup(CowboyConst.GuideViewPrefab, out this.guideViewObject);
					this.guideViewObject.GetComponent<GuideView>().Init();
				}
				this.guideViewObject.transform.SetAsLastSibling();
				return this.guideViewObject.GetComponent<GuideView>();
			}
		}

		public MessageView MessageView
		{
			get
			{
				if (this.messageViewObject == null)
				{
					CowboyManager.Instance.LoadObjectPopup(CowboyConst.MessageViewPrefab, out this.messageViewObject);
					this.messageViewObject.GetComponent<MessageView>().Init();
				}
				this.messageViewObject.transform.SetAsLastSibling();
				return this.messageViewObject.GetComponent<MessageView>();
			}
		}

		public GameObject BackGround
		{
			get
			{
				if (this.backGroundObject == null)
				{
					CowboyManager.Instance.LoadGameObject(CowboyConst.BackGroundPrefab, out this.backGroundObject);
				}
				return this.backGroundObject;
			}
		}

		/// <summary>
		/// Each property access loads its view if needed. EffectMinimize is moved last so it sits
		/// above the other main views.
		/// </summary>
		private void GetView()
		{
			this.NormalView.gameObject.SetActive(true);
			this.HeaderView.gameObject.SetActive(true);
			this.AccumulateView.gameObject.SetActive(true);
			this.MenuView.gameObject.SetActive(true);
			this.EffectMinimize.gameObject.SetActive(true);
			this.EffectMinimize.transform.SetAsLastSibling();
		}

		private GameObject normalViewObject;

		private GameObject bonusViewObject;

		private GameObject accumulateViewObject;

		private GameObject x2ViewObject;

		private GameObject effectViewObject;

		private GameObject menuViewObject;

		private GameObject freeViewObject;

		private GameObject headerViewObject;

		private GameObject effectMinimizeObject;

		private GameObject autoViewObject;

		private GameObject accumulateResultObject;

		private GameObject changeBetViewObject;

		private GameObject guideViewObject;

		private GameObject messageViewObject;

		private GameObject backGroundObject;
	}
}
