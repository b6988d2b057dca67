/*
 * Fills the statistics grid from a TxStatiticModel: four count labels and two grids laid out in
 * columns of six. Type1 entries become large cells that show the dice total and are coloured by
 * whether it is above 10. Type2 entries become small cells coloured by LocationIDWin. Both grids
 * use reuse pools that treat inactive objects as free, so the panel must be active while drawing,
 * and InitStatistical empties both pools before placing new cells.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Tortanix.Scripts.Models.Games.TaiXiu;

namespace Tortanix.Scripts.Manager.Games.TaiXiu
{
    public class TaiXiuStatisticalResult : MonoBehaviour
    {
        /// <summary>
        /// Replaced by each model passed to InitStatistical.
        /// </summary>
        private TxStatiticModel _Model = new TxStatiticModel();
        private GameObject _TxtToggle1BigPrefab;

        private GameObject _TxtToggle1SmallPrefab;
        private Text _TxtType1Location1;
        private Text _TxtType1Location2;
        private Text _TxtType2Location1;
        private Text _TxtType2Location2;

        private List<GameObject> _TxtType1GameObjectList = new List<GameObject>();
        private List<GameObject> _TxtType2GameObjectList = new List<GameObject>();

        private int[] _Type1Data1;
        private int[,] _Type1Data2;

        private List<int> _Type1List;
        private List<int> _Type2List;

        private List<List<int>> _Type3List;

        /// <summary>
        /// Grid offset and cell spacing from InitStatistical; every position formula here reads
        /// them.
        /// </summary>
        private int _X; 
        private int _Y;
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
                m_IsInited = true;
            }
        }

        private void _InitParam()
        {
            _TxtToggle1SmallPrefab = transform.Find("PanelPoint/PointSmallPrefab").gameObject;
            _TxtToggle1BigPrefab = transform.Find("PanelPoint/PointBigPrefab").gameObject;
            _TxtType1Location1 = transform.Find("PanelInfo/TxtToggle8Info1").GetComponent<Text>();
            _TxtType1Location2 = transform.Find("PanelInfo/TxtToggle8Info2").GetComponent<Text>();
            _TxtType2Location1 = transform.Find("PanelInfo/TxtToggle10Info1").GetComponent<Text>();
            _TxtType2Location2 = transform.Find("PanelInfo/TxtToggle10Info2").GetComponent<Text>();
        }

        private void OnEnable()
        {
        }

        /// <summary>
        /// Returns without changing anything for a null model or while the panel is hidden, because
        /// hidden cells would look free to the pools and be handed out twice.
        /// </summary>
        public void InitStatistical(TxStatiticModel dicToResultModel, int dicPos, int dicData)
        {
            _Init();
            if (dicToResultModel == null)
            {
                return;
            }

            if (!gameObject.activeInHierarchy)
            {
                return;
            }

            // Stored before any cell is placed, since every position reads them.
            _X = dicPos;
            _Y = dicData;

            _InitStatisticalUI();

            _Model = dicToResultModel;
            // The first label pair shows the model's Type2 counts, and the second pair its Type1
            // counts.
            _TxtType1Location1.text = _Model.Type2Location1.ToString();
            _TxtType1Location2.text = _Model.Type2Location2.ToString();

            _TxtType2Location1.text = _Model.Type1Location1.ToString();
            _TxtType2Location2.text = _Model.Type1Location2.ToString();
            _PrivateInitToggle1();
            _PrivateInitToggle2();
        }

        private void _InitStatisticalUI()
        {
            for (int i = 0; i < _TxtType1GameObjectList.Count; i++)
            {
                _TxtType1GameObjectList[i].gameObject.SetActive(false);
            }

            for (int i = 0; i < _TxtType2GameObjectList.Count; i++)
            {
                _TxtType2GameObjectList[i].gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Draws Type1 entries from the large-cell pool at column i / 6 and row i % 6. An entry
        /// with GameSessionID 0 stays inactive, so its slot is left empty and the same pool object
        /// is handed out again for the next entry.
        /// </summary>
        private void _PrivateInitToggle1()
        {
            for (int i = 0; i < _Model.Type1.Count; i++)
            {
                GameObject obj = _GetTxtType2GameObject();

                if (_Model.Type1[i].GameSessionID != 0)
                {
                    obj.SetActive(true);

                    obj.GetComponent<TaiXiuStatisticalElement>().TxtResult.text = _Model.Type1[i].DiceSum.ToString();


                    if (_Model.Type1[i].DiceSum > 10)
                    {
                        obj.GetComponent<Image>().color = new Color(0, 0, 0, 1);
                        obj.GetComponent<TaiXiuStatisticalElement>().TxtResult.color = new Color(1, 1, 1);
                    }
                    else
                    {
                        obj.GetComponent<Image>().color = Color.white;
                        obj.GetComponent<TaiXiuStatisticalElement>().TxtResult.color = new Color(0, 0, 0, 1);
                    }
                }

                // With offset 15 and spacing 30, entry 0 goes to (15, -15), and entry 7 (column 1,
                // row 1) goes to (45, -45).
                int posX = i / 6;
                int posY = i % 6;
                obj.GetComponent<RectTransform>().anchoredPosition = new Vector3(_X + _Y * posX, -_X - _Y * posY, 0);
            }
        }

        /// <summary>
        /// Draws Type2 entries from the small-cell pool on the same grid; the first entry with
        /// GameSessionID 0 ends the loop, so nothing after it is shown.
        /// </summary>
        private void _PrivateInitToggle2()
        {
            for (int i = 0; i < _Model.Type2.Count; i++)
            {
                if (_Model.Type2[i].GameSessionID == 0)
                {
                    break;
                }

                GameObject obj = _GetTxtType1GameObject();
                obj.SetActive(true);

                obj.GetComponent<RectTransform>().anchoredPosition =
                    new Vector3(i / 6 * _Y + _X, -_X - i % 6 * _Y);
                // LocationIDWin 1 gives a white cell; any other value gives a black one.
                if (_Model.Type2[i].LocationIDWin == 1)
                {
                    obj.GetComponent<Image>().color = Color.white;
                }
                else
                {
                    obj.GetComponent<Image>().color = new Color(0, 0, 0, 1);
                }
            }
        }

        /// <summary>
        /// Returns the first inactive small cell, or else an inactive clone of the small template;
        /// the caller activates it before asking again.
        /// </summary>
        private GameObject _GetTxtType1GameObject()
        {
            for (int i = 0; i < _TxtType1GameObjectList.Count; i++)
            {
                if (!_TxtType1GameObjectList[i].activeInHierarchy)
                {
                    return _TxtType1GameObjectList[i];
                }
            }

            GameObject obj = Instantiate(_TxtToggle1SmallPrefab);
            obj.transform.SetParent(_TxtToggle1SmallPrefab.transform.parent);
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.zero;
            obj.SetActive(false);
            _TxtType1GameObjectList.Add(obj);
            return obj;
        }

        /// <summary>
        /// Same rule for large cells; each clone gets a TaiXiuStatisticalElement so that the total
        /// can be written to its label.
        /// </summary>
        private GameObject _GetTxtType2GameObject()
        {
            for (int i = 0; i < _TxtType2GameObjectList.Count; i++)
            {
                if (!_TxtType2GameObjectList[i].activeInHierarchy)
                {
                    return _TxtType2GameObjectList[i];
                }
            }

            GameObject obj = Instantiate(_TxtToggle1BigPrefab);
            obj.transform.SetParent(_TxtToggle1BigPrefab.transform.parent);
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.zero;
            obj.AddComponent<TaiXiuStatisticalElement>();
            obj.SetActive(false);
            _TxtType2GameObjectList.Add(obj);
            return obj;
        }


        /// <summary>
        /// Maps a column and a row through the same grid formula that both grid methods use.
        /// </summary>
        private Vector2 _SetPosition(int posX, int posY)
        {
            return new Vector2(_X + _Y * posX, -_X - _Y * posY);
        }
    }
}
