/*
 * Draws a chart of the first 20 entries of a dice history list: one marker-and-line series per die
 * and a fourth series for the three-dice total, each on its own panel that a toggle shows or
 * hides. InitPoint is the entry point. It stores the list, resets the panels, takes markers, total
 * cells and lines from three reuse pools, places them by entry index and value, joins neighbours
 * with rotated line images, and fills the header from the first entry. The pools treat an object
 * as free when it is not active in the hierarchy, so each object must be activated as soon as it
 * is handed out, and the panels must be active while objects are taken. OnEnable redraws from the
 * stored list, so a list given while the chart is hidden appears once it is shown.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Tortanix.Scripts.Models.Games.TaiXiu;

namespace Tortanix.Scripts.Manager.Games.TaiXiu
{
    public class TaiXiuStatisticalDice : MonoBehaviour
    {
        /// <summary>
        /// Text pieces joined around the session ID, the dice total and the three dice values to
        /// build the two header labels; _ResultTextPrefix1 or _ResultTextPrefix2 is chosen by the
        /// first entry's LocationIDWin.
        /// </summary>
        private static readonly string _SessionTextPrefix = "";
        private static readonly string _TextSuffix = "";
        private static readonly string _ResultTextPrefix1 = "";
        private static readonly string _ResultTextPrefix2 = "";
        private static readonly string _DiceTextStart = "";
        private static readonly string _DiceTextSeparator = "";

        /// <summary>
        /// Chart area whose height scales the vertical position of the total markers in
        /// _SetResultPosition.
        /// </summary>
        private RectTransform _PanelRect;
        /// <summary>
        /// Panels 1 to 3 hold the markers and lines of the first, second and third die, and panel 4
        /// holds the total cells and their lines; each panel is shown or hidden by the toggle with
        /// the same number.
        /// </summary>
        private GameObject _PanelResult1;
        private GameObject _PanelResult2;
        private GameObject _PanelResult3;
        private GameObject _PanelResult4;
        private Text _TxtCurSession;
        private Text _TxtResult;

        /// <summary>
        /// Templates cloned by the three pools; a clone is parented to its template's parent until
        /// InitPoint moves it.
        /// </summary>
        private GameObject _TxtPointPrefab;
        private GameObject _ResultPrefab;
        private GameObject _LinePrefab;

        private Toggle _Toggle1;
        private Toggle _Toggle2;
        private Toggle _Toggle3;
        private Toggle _Toggle4;
        /// <summary>
        /// Reuse pools: each list keeps every clone ever made, and an object counts as free when it
        /// is not active in the hierarchy.
        /// </summary>
        private List<GameObject> _TxtPointGameObjectList = new List<GameObject>();
        private List<GameObject> _ResultGameObjectList = new List<GameObject>();
        private List<GameObject> _LineGameObjectList = new List<GameObject>();
        /// <summary>
        /// Marker rects of each die in entry order, so that indexes i and i + 1 are neighbouring
        /// entries for _ConnectLine; cleared on every redraw.
        /// </summary>
        private List<RectTransform> _PanelResult1ObjectList = new List<RectTransform>();
        private List<RectTransform> _PanelResult2ObjectList = new List<RectTransform>();
        private List<RectTransform> _PanelResult3ObjectList = new List<RectTransform>();

        /// <summary>
        /// Last list passed to InitPoint, kept even when drawing is skipped so that OnEnable can
        /// draw it later.
        /// </summary>
        private List<TxHistoryModel> _StatisticalDisModelList = new List<TxHistoryModel>();
        /// <summary>
        /// Set once _InitParam and _InitEvent have run, so listeners are not added twice when both
        /// Awake and InitPoint call _Init.
        /// </summary>
        private bool m_IsInited;

        private void Awake()
        {
            _Init();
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
            // The paths are fixed: if a child is renamed or moved, Find returns null and the next
            // member access throws.
            _PanelRect = transform.Find("PanelPointRotate/PointBg4/Title/Line/Scrollbar/PanelCheck/PanelPoint")
                .GetComponent<RectTransform>();
            _PanelResult1 = transform
                .Find("PanelPointRotate/PointBg4/Title/Line/Scrollbar/PanelCheck/PanelPoint/PanelResult1").gameObject;
            _PanelResult2 = transform
                .Find("PanelPointRotate/PointBg4/Title/Line/Scrollbar/PanelCheck/PanelPoint/PanelResult2").gameObject;
            _PanelResult3 = transform
                .Find("PanelPointRotate/PointBg4/Title/Line/Scrollbar/PanelCheck/PanelPoint/PanelResult3").gameObject;
            _PanelResult4 = transform
                .Find("PanelPointRotate/PointBg4/Title/Line/Scrollbar/PanelCheck/PanelPoint/PanelResult4").gameObject;

            _TxtCurSession = transform.Find("PanelPointRotate/PointBg4/Title/TxtCurSession").GetComponent<Text>();
            _TxtResult = transform.Find("PanelPointRotate/PointBg4/Title/TxtResult").GetComponent<Text>();

            _TxtPointPrefab = transform.Find("PanelPointRotate/PointBg4/Title/Line/Scrollbar/PanelCheck/PointPrefab")
                .gameObject;
            _ResultPrefab = transform
                .Find("PanelPointRotate/PointBg4/Title/Line/Scrollbar/PanelCheck/PanelPoint/ResultPrefab").gameObject;
            _LinePrefab = transform.Find("PanelPointRotate/PointBg4/Title/Line/Scrollbar/PanelCheck/PanelPoint/Prefab")
                .gameObject;

            _Toggle1 = transform.Find("PanelPointRotate/PointBg4/Title/ToggleGroup/Toggle1").GetComponent<Toggle>();
            _Toggle2 = transform.Find("PanelPointRotate/PointBg4/Title/ToggleGroup/Toggle2").GetComponent<Toggle>();
            _Toggle3 = transform.Find("PanelPointRotate/PointBg4/Title/ToggleGroup/Toggle3").GetComponent<Toggle>();
            _Toggle4 = transform.Find("PanelPointRotate/PointBg4/Title/ToggleGroup/Toggle4").GetComponent<Toggle>();
        }

        private void _InitEvent()
        {
            // Each toggle only changes the visibility of its panel; nothing is redrawn.
            _Toggle1.onValueChanged.AddListener(OnToggle1Changed);
            _Toggle2.onValueChanged.AddListener(OnToggle2Changed);
            _Toggle3.onValueChanged.AddListener(OnToggle3Changed);
            _Toggle4.onValueChanged.AddListener(OnToggle4Changed);
        }


        private void Start()
        {
        }


        private void OnEnable()
        {
            // Redraws from the stored list whenever the chart becomes visible; with the initial
            // empty list, InitPoint returns without drawing.
            InitPoint(_StatisticalDisModelList);
        }

        private void _SetToggle1(bool isOn)
        {
            _PanelResult1.SetActive(isOn);
        }

        private void _SetToggle2(bool isOn)
        {
            _PanelResult2.SetActive(isOn);
        }

        private void _SetToggle3(bool isOn)
        {
            _PanelResult3.SetActive(isOn);
        }

        private void _SetToggle4(bool isOn)
        {
            _PanelResult4.SetActive(isOn);
        }


        private void _InitStatisticalUI()
        {
            // Panels are activated before the pools are emptied because a child of a hidden panel
            // is inactive in the hierarchy even while its own flag is on, and the pools would hand
            // it out a second time. Visibility is restored from the toggles at the end of
            // InitPoint.
            _PanelResult4.SetActive(true);
            _PanelResult1.SetActive(true);
            _PanelResult2.SetActive(true);
            _PanelResult3.SetActive(true);

            for (int i = 0; i < _ResultGameObjectList.Count; i++)
            {
                _ResultGameObjectList[i].SetActive(false);
            }

            for (int i = 0; i < _TxtPointGameObjectList.Count; i++)
            {
                _TxtPointGameObjectList[i].SetActive(false);
            }

            for (int i = 0; i < _LineGameObjectList.Count; i++)
            {
                _LineGameObjectList[i].SetActive(false);
            }

            _PanelResult1ObjectList.Clear();
            _PanelResult2ObjectList.Clear();
            _PanelResult3ObjectList.Clear();
        }

        /// <summary>
        /// _Init runs first because this method can be called before Awake, while the component's
        /// GameObject is still inactive.
        /// </summary>
        public void InitPoint(List<TxHistoryModel> statisticalDisModel)
        {
            _Init();
            _StatisticalDisModelList = statisticalDisModel;
            // When the chart is hidden or the list is empty, the method returns with the list
            // stored and the old drawing untouched. Drawing while hidden would make every pooled
            // object look free, so the same objects would be handed out again.
            if (!gameObject.activeInHierarchy || statisticalDisModel.Count == 0)
            {
                return;
            }

            _InitStatisticalUI();

            // At most 20 entries are drawn: 25 entries give 20 columns, and 7 entries give 7.
            int myCount = 0;
            if (_StatisticalDisModelList.Count > 20)
            {
                myCount = 20;
            }
            else
            {
                myCount = _StatisticalDisModelList.Count;
            }

            // Entry i becomes column i: three die markers and one total cell here, and later the
            // lines that join column i to column i + 1.
            for (int i = 0; i < myCount; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    // The marker is activated at once so that the next _GetPointGameObject call
                    // returns a different object.
                    GameObject newGameObject = _GetPointGameObject();
                    newGameObject.SetActive(true);
                    switch (j)
                    {
                        // Each die gets its own colour (yellow, magenta, cyan), matching the lines
                        // _PrivateDrawLine draws on the same panel. All three cases use
                        // _SetPositionToggle1, with x from i and y from that die's value.
                        case 0:
                            _SetPositionToggle1(i, _StatisticalDisModelList[i].Dice1,
                                newGameObject.GetComponent<RectTransform>());
                            newGameObject.GetComponent<Image>().color = new Color(1, 1, 0, 1);
                            // Passing false keeps the anchored position just set instead of
                            // converting it into the new parent's space.
                            newGameObject.transform.SetParent(_PanelResult1.transform, false);
                            _PanelResult1ObjectList.Add(newGameObject.GetComponent<RectTransform>());

                            break;
                        case 1:
                            _SetPositionToggle1(i, _StatisticalDisModelList[i].Dice2,
                                newGameObject.GetComponent<RectTransform>());
                            newGameObject.GetComponent<Image>().color = new Color(1, 0, 1, 1);
                            newGameObject.transform.SetParent(_PanelResult2.transform, false);
                            _PanelResult2ObjectList.Add(newGameObject.GetComponent<RectTransform>());

                            break;
                        case 2:
                            _SetPositionToggle1(i, _StatisticalDisModelList[i].Dice3,
                                newGameObject.GetComponent<RectTransform>());
                            newGameObject.GetComponent<Image>().color = new Color(0, 1, 1, 1);
                            newGameObject.transform.SetParent(_PanelResult3.transform, false);
                            _PanelResult3ObjectList.Add(newGameObject.GetComponent<RectTransform>());

                            break;
                    }

                    // As last sibling the marker draws over the lines, which are placed first.
                    newGameObject.transform.SetAsLastSibling();
                }


                // This total is summed from the three dice and sets the colour and the height,
                // while the label shows the model's DiceSum field.
                var resultCount = _StatisticalDisModelList[i].Dice1 + _StatisticalDisModelList[i].Dice2 +
                                  _StatisticalDisModelList[i].Dice3;

                GameObject resultGameObject = _GetResultGameObject();

                // The result pool adds TaiXiuStatisticalElement to every clone, so this lookup
                // finds TxtResult.
                resultGameObject.GetComponent<TaiXiuStatisticalElement>().TxtResult.text =
                    statisticalDisModel[i].DiceSum.ToString();
                // Totals above 10 get a black cell with white text, and totals of 10 or less a
                // white cell with black text: 11 gives black, 10 gives white.
                if (resultCount > 10)
                {
                    resultGameObject.gameObject.GetComponent<Image>().color = new Color(0, 0, 0, 1);
                    resultGameObject.GetComponent<TaiXiuStatisticalElement>().TxtResult.color = new Color(1, 1, 1, 1);
                }
                else
                {
                    resultGameObject.gameObject.GetComponent<Image>().color = Color.white;
                    resultGameObject.GetComponent<TaiXiuStatisticalElement>().TxtResult.color = new Color(0, 0, 0, 1);
                }

                // Activated before the next loop pass so that _GetResultGameObject moves on; this
                // also keeps pool index i equal to column i, which _ConnectLine relies on.
                resultGameObject.gameObject.SetActive(true);
                var resultRectTransform = resultGameObject.GetComponent<RectTransform>();
                resultGameObject.transform.SetParent(_PanelResult4.transform);
                resultGameObject.transform.SetAsLastSibling();
                // The position is set after parenting, so it applies in panel 4's space.
                _SetResultPosition(i, resultCount, resultRectTransform);
            }

            _TxtCurSession.text = _SessionTextPrefix + statisticalDisModel[0].GameSessionID + _TextSuffix;
            // LocationIDWin 1 picks the first prefix with white text; any other value picks the
            // second prefix with black text.
            if (statisticalDisModel[0].LocationIDWin == 1)
            {
                _TxtResult.color = Color.white;
                _TxtResult.text = _ResultTextPrefix1 + statisticalDisModel[0].DiceSum + _DiceTextStart
                                  + statisticalDisModel[0].Dice1 + _DiceTextSeparator
                                  + statisticalDisModel[0].Dice2 + _DiceTextSeparator
                                  + statisticalDisModel[0].Dice3 + _TextSuffix;
            }
            else
            {
                _TxtResult.color = new Color(0, 0, 0, 1);
                _TxtResult.text = _ResultTextPrefix2 + statisticalDisModel[0].DiceSum + _DiceTextStart
                                  + statisticalDisModel[0].Dice1 + _DiceTextSeparator
                                  + statisticalDisModel[0].Dice2 + _DiceTextSeparator
                                  + statisticalDisModel[0].Dice3 + _TextSuffix;
            }

            // Must run after the loop, because each line is measured from the markers' final
            // positions.
            _ConnectLine(myCount);

            // All panels were forced on in _InitStatisticalUI; these calls hide the ones whose
            // toggle is off.
            _SetToggle1(_Toggle1.isOn);
            _SetToggle2(_Toggle2.isOn);
            _SetToggle3(_Toggle3.isOn);
            _SetToggle4(_Toggle4.isOn);
        }

        /// <summary>
        /// Places a die marker: each column sits 30 units further left, and the height is 30 per
        /// pip. Entry 0 showing 4 goes to (-30, 120), and entry 19 showing 1 goes to (-600, 30).
        /// </summary>
        private void _SetPositionToggle1(int posX, int paramY, RectTransform rectTransform)
        {
            rectTransform.anchoredPosition = new Vector3(-30 - posX * 30, paramY * 30, 0);
        }

        /// <summary>
        /// Places a total cell in the same columns and spreads totals over the panel height in
        /// fifteen steps, starting from a total of 3. With a panel 300 high a step is 20, so a
        /// total of 3 sits at 0, 10 at 140 and 18 at 300.
        /// </summary>
        private void _SetResultPosition(int posX, int paramY, RectTransform rectTransform)
        {
            rectTransform.anchoredPosition = new Vector3(-30 - posX * 30, _PanelRect.sizeDelta.y / 15 * (paramY - 3), 0);
        }

        /// <summary>
        /// Joins neighbouring columns in all four panels, so n entries give n - 1 segments per
        /// panel and 4(n - 1) lines in all; for example, 20 entries give 76. With 0 or 1 entries
        /// there is nothing to join.
        /// </summary>
        private void _ConnectLine(int count)
        {
            if (count <= 1)
            {
                return;
            }

            for (int i = 0; i < count - 1; i++)
            {
                GameObject obj = _GetLineGameObject();
                obj.SetActive(true);
                obj.transform.SetParent(_PanelResult1.transform);
                // As first sibling the line draws behind the markers on the same panel.
                obj.transform.SetAsFirstSibling();
                _PrivateDrawLine(obj.GetComponent<RectTransform>(), _PanelResult1ObjectList[i],
                    _PanelResult1ObjectList[i + 1], 1);

                GameObject obj2 = _GetLineGameObject();
                obj2.SetActive(true);
                obj2.transform.SetParent(_PanelResult2.transform);
                obj2.transform.SetAsFirstSibling();
                _PrivateDrawLine(obj2.GetComponent<RectTransform>(), _PanelResult2ObjectList[i],
                    _PanelResult2ObjectList[i + 1], 2);

                GameObject obj3 = _GetLineGameObject();
                obj3.SetActive(true);
                obj3.transform.SetParent(_PanelResult3.transform);
                obj3.transform.SetAsFirstSibling();
                _PrivateDrawLine(obj3.GetComponent<RectTransform>(), _PanelResult3ObjectList[i],
                    _PanelResult3ObjectList[i + 1], 3);


                // The total series reads the result pool directly; its columns line up only
                // because InitPoint fills that pool in column order.
                GameObject obj4 = _GetLineGameObject();
                obj4.SetActive(true);
                obj4.transform.SetParent(_PanelResult4.transform);
                obj4.transform.SetAsFirstSibling();
                _PrivateDrawLine(obj4.GetComponent<RectTransform>(), _ResultGameObjectList[i].GetComponent<RectTransform>(),
                    _ResultGameObjectList[i + 1].GetComponent<RectTransform>(), 4);
            }
        }

        /// <summary>
        /// Stretches a line image from start to end. Its width is the distance between the anchored
        /// positions, its left-centre pivot is placed on start, and its rotation is the angle of
        /// the offset. From (-30, 60) to (-60, 120) the offset is (-30, 60), so the line is about
        /// 67.1 long at about 116.6 degrees.
        /// </summary>
        private void _PrivateDrawLine(RectTransform rectTransform, RectTransform start, RectTransform end, int colorIndex)
        {
            Vector3 pos = end.anchoredPosition - start.anchoredPosition;

            // 2.5 is the line thickness.
            rectTransform.sizeDelta = new Vector2(pos.magnitude, 2.5f);
            rectTransform.localScale = new Vector3(1, 1, 1);
            rectTransform.pivot = new Vector2(0, 0.5f);
            rectTransform.position = start.position;
            float angle = Mathf.Atan2(pos.y, pos.x) * Mathf.Rad2Deg;
            rectTransform.rotation = Quaternion.Euler(0, 0, angle);

            // One colour per panel, matching its markers; any other index leaves the colour
            // unchanged.
            switch (colorIndex)
            {
                case 1:
                    rectTransform.GetComponent<Image>().color = new Color(1, 1, 0, 1);
                    break;
                case 2:
                    rectTransform.GetComponent<Image>().color = new Color(1, 0, 1, 1);
                    break;
                case 3:
                    rectTransform.GetComponent<Image>().color = new Color(0, 1, 1);
                    break;
                case 4:
                    rectTransform.GetComponent<Image>().color = Color.green;
                    break;
            }
        }


        /// <summary>
        /// Returns the first free marker, or else clones the template. The clone is left inactive,
        /// so the caller must activate it before asking again or it will receive the same object.
        /// </summary>
        private GameObject _GetPointGameObject()
        {
            for (int i = 0; i < _TxtPointGameObjectList.Count; i++)
            {
                if (!_TxtPointGameObjectList[i].activeInHierarchy)
                {
                    return _TxtPointGameObjectList[i];
                }
            }

            GameObject obj = Instantiate(_TxtPointPrefab);
            obj.transform.SetParent(_TxtPointPrefab.transform.parent);
            obj.transform.localScale = Vector3.one;
            obj.SetActive(false);
            obj.transform.localPosition = Vector3.zero;
            _TxtPointGameObjectList.Add(obj);
            return obj;
        }

        /// <summary>
        /// Same reuse rule as _GetPointGameObject; each clone also gets a TaiXiuStatisticalElement
        /// so that InitPoint can reach its label.
        /// </summary>
        private GameObject _GetResultGameObject()
        {
            for (int i = 0; i < _ResultGameObjectList.Count; i++)
            {
                if (!_ResultGameObjectList[i].activeInHierarchy)
                {
                    return _ResultGameObjectList[i];
                }
            }

            GameObject obj = Instantiate(_ResultPrefab);
            obj.transform.SetParent(_ResultPrefab.transform.parent);
            obj.AddComponent<TaiXiuStatisticalElement>();
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.zero;
            obj.SetActive(false);
            _ResultGameObjectList.Add(obj);
            return obj;
        }

        /// <summary>
        /// Same reuse rule, except that a new clone is returned already active; reused lines are
        /// activated by _ConnectLine.
        /// </summary>
        private GameObject _GetLineGameObject()
        {
            for (int i = 0; i < _LineGameObjectList.Count; i++)
            {
                if (!_LineGameObjectList[i].activeInHierarchy)
                {
                    return _LineGameObjectList[i];
                }
            }

            GameObject obj = Instantiate(_LinePrefab);
            obj.transform.SetParent(_LinePrefab.transform.parent);
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.zero;
            obj.SetActive(true);
            _LineGameObjectList.Add(obj);
            return obj;
        }

        /// <summary>
        /// The toggle listeners forward to the matching _SetToggle method.
        /// </summary>
        private void OnToggle1Changed(bool isOn)
        {
            _SetToggle1(isOn);
        }

        private void OnToggle2Changed(bool isOn)
        {
            _SetToggle2(isOn);
        }

        private void OnToggle3Changed(bool isOn)
        {
            _SetToggle3(isOn);
        }

        private void OnToggle4Changed(bool isOn)
        {
            _SetToggle4(isOn);
        }
    }
}
