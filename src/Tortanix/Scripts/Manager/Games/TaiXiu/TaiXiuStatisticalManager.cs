/*
 * Runs the statistics window. On first use it attaches the dice chart to PanelPointRotate and the
 * result grid to PanelPointStatistics; its three buttons close the window or switch between the
 * two panels. Show opens the window and passes a history list to the chart. The grid is filled
 * only when its button is pressed, through a statistics request whose callback passes the model
 * on. The Dice and Result buttons are kept opposite in interactability, so the button for the
 * visible panel is disabled.
 */
using UnityEngine;
using UnityEngine.UI;
using Tortanix.Scripts.Models.Games.TaiXiu;

namespace Tortanix.Scripts.Manager.Games.TaiXiu
{
    public class TaiXiuStatisticalManager : BSingleton<TaiXiuStatisticalManager>
    {
        private Button _BtnClose;
        private Button _BtnDice;
        private Button _BtnResult;

        private TaiXiuStatisticalDice _TaiXiuStatisticalDice;

        private TaiXiuStatisticalResult _TaiXiuStatisticalResult;

        private bool m_IsInited;

        private void Awake()
        {
            _Init();
        }

        /// <summary>
        /// _Init runs first because Awake has not run while the window is still inactive. The
        /// window is activated before InitPoint, which skips drawing while the chart is not active
        /// in the hierarchy.
        /// </summary>
        public void Show(System.Collections.Generic.List<TxHistoryModel> list)
        {
            _Init();
            gameObject.SetActive(true);
            _TaiXiuStatisticalDice.InitPoint(list);
        }

        private void _Init()
        {
            if (!m_IsInited)
            {
                _InitParam();
                _InitEvent();
                m_IsInited = true;
            }
        }

        private void _InitParam()
        {
            _BtnClose = transform.Find("BtnClose").GetComponent<Button>();
            _BtnResult = transform.Find("BtnResult").GetComponent<Button>();
            _BtnDice = transform.Find("BtnDice").GetComponent<Button>();
            _TaiXiuStatisticalDice = transform.Find("PanelPointRotate").gameObject
                .AddComponent<TaiXiuStatisticalDice>();
            _TaiXiuStatisticalResult = transform.Find("PanelPointStatistics").gameObject
                .AddComponent<TaiXiuStatisticalResult>();
        }

        private void _InitEvent()
        {
            _BtnClose.onClick.AddListener(OnBtnCloseClick);
            _BtnDice.onClick.AddListener(OnBtnDiceClick);
            _BtnResult.onClick.AddListener(OnBtnResultClick);
        }

        private void OnEnable()
        {
        }

        private void OnBtnCloseClick()
        {
            gameObject.SetActive(false);
            _BtnDice.interactable = false;
            _BtnResult.interactable = true;
        }

        /// <summary>
        /// Activating the chart runs its OnEnable, which redraws it from the list last given to
        /// Show.
        /// </summary>
        private void OnBtnDiceClick()
        {
            if (!_TaiXiuStatisticalDice.gameObject.activeInHierarchy)
            {
                _TaiXiuStatisticalDice.gameObject.SetActive(true);
                _TaiXiuStatisticalResult.gameObject.SetActive(false);
            }
            else
            {
                _TaiXiuStatisticalResult.gameObject.SetActive(false);
            }

            _BtnDice.interactable = false;
            _BtnResult.interactable = true;
        }

        private void OnBtnResultClick()
        {
            if (!_TaiXiuStatisticalResult.gameObject.activeInHierarchy)
            {
                _TaiXiuStatisticalResult.gameObject.SetActive(true);
                // The grid is activated before the request so that the callback's InitStatistical
                // passes its activeInHierarchy check.
                GameManager.Instance.Connector.TxGetStatitics(GetStatiticsSuccess, 0, 0, 0, 0);

                _TaiXiuStatisticalDice.gameObject.SetActive(false);
            }
            else
            {
                _TaiXiuStatisticalDice.gameObject.SetActive(false);
            }

            _BtnDice.interactable = true;
            _BtnResult.interactable = false;
        }

        /// <summary>
        /// Closing resets the window so that it reopens on the dice chart, matching the button
        /// states set in OnBtnCloseClick.
        /// </summary>
        private void OnDisable()
        {
            _TaiXiuStatisticalDice.gameObject.SetActive(true);
            _TaiXiuStatisticalResult.gameObject.SetActive(false);
        }

        public void GetStatiticsSuccess(TxStatiticModel dicToResultModel)
        {
            // 15 becomes the grid's offset and 30 its cell spacing in InitStatistical.
            _TaiXiuStatisticalResult.InitStatistical(dicToResultModel, 15, 30);
        }

        /// <summary>
        /// Returns the chart, adding it to PanelPointRotate if no reference is held yet.
        /// </summary>
        public TaiXiuStatisticalDice TaiXiuStatisticalDice
        {
            get
            {
                if (_TaiXiuStatisticalDice != null)
                {
                    return _TaiXiuStatisticalDice;
                }

                return _TaiXiuStatisticalDice = transform.Find("PanelPointRotate").gameObject
                    .AddComponent<TaiXiuStatisticalDice>();
            }
        }

        private void Start()
        {
        }

        private void Update()
        {
        }
    }
}
