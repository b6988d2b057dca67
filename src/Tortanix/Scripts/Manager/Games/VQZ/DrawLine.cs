/*
 * Builds twenty colored path overlays from stretched copies of one image, then switches them on
 * and off by number. Init first caches, by child name, each LineN container, the numbered start
 * anchor under it and the fifteen shared PosN anchors, so it must run before any path is built.
 * Start turns each int array into a chain of bars: the first entry picks a start anchor and each
 * later entry a PosN anchor, and each consecutive pair gets one bar centered between them, sized
 * to their distance and rotated to their slope. All paths are hidden once built; ShowLine,
 * HideLine and HideAllLine only toggle their containers.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Tortanix.Scripts.Manager.Games.VQZ
{
    public class DrawLine : BSingleton<DrawLine>
    {
        /// <summary>
        /// Template image cloned once per bar segment; each clone gets its color, size, position
        /// and rotation from ShowListLine.
        /// </summary>
        public Image ImgLine;
        /// <summary>
        /// LineN containers filled by Init; index i holds line number i+1, and each line's bars
        /// become its children.
        /// </summary>
        private GameObject[] _listLine = new GameObject[20];
        /// <summary>
        /// Start anchor of each line: the child of LineN whose name is the number N.
        /// </summary>
        private GameObject[] _listPosLine = new GameObject[20];
        /// <summary>
        /// Shared waypoints Pos1 to Pos15; every path entry after the first is a 1-based index into
        /// this array, so it must stay within 1..15.
        /// </summary>
        private GameObject[] _listPosRound = new GameObject[15];
        /// <summary>
        /// Path arrays: entry 0 is a 1-based index into _listPosLine and the rest index
        /// _listPosRound, so a path of k entries yields k−1 bars. As paired in Start, each array's
        /// first entry equals the number of the line it is drawn into.
        /// </summary>
        private int[] _pointLine1 = new int[] { 20, 15, 14, 2, 1 };
        private int[] _pointLine2 = new int[] { 8, 1, 12, 3, 14, 5 };
        private int[] _pointLine3 = new int[] { 2, 1, 5 };
        private int[] _pointLine4 = new int[] { 14, 10, 14, 2, 6 };
        private int[] _pointLine5 = new int[] { 17, 10, 14, 12, 6 };
        private int[] _pointLine6 = new int[] { 7, 11, 12, 8, 14, 15 };
        private int[] _pointLine7 = new int[] { 1, 6, 10 };
        private int[] _pointLine8 = new int[] { 10, 6, 2, 13, 4, 10 };
        private int[] _pointLine9 = new int[] { 15, 15, 9, 7, 11 };
        private int[] _pointLine10 = new int[] { 9, 11, 2, 13, 4, 15 };
        private int[] _pointLine11 = new int[] { 3, 11, 15 };
        private int[] _pointLine12 = new int[] { 18, 10, 4, 2, 6 };
        private int[] _pointLine13 = new int[] { 5, 6, 7, 13, 9, 10 };
        private int[] _pointLine14 = new int[] { 12, 5, 13, 1 };
        private int[] _pointLine15 = new int[] { 6, 1, 2, 8, 4, 5 };
        private int[] _pointLine16 = new int[] { 16, 5, 9, 7, 1 };
        private int[] _pointLine17 = new int[] { 11, 15, 3, 11 };
        private int[] _pointLine18 = new int[] { 19, 5, 4, 12, 11 };
        private int[] _pointLine19 = new int[] { 13, 10, 4, 12, 6 };
        private int[] _pointLine20 = new int[] { 4, 6, 7, 3, 9, 10 };

        /// <summary>
        /// Stroke colors, applied one per line in the order used by Start.
        /// </summary>
        private Color _color1 = Utils.HexToColor("#F03738");
        private Color _color2 = Utils.HexToColor("#1EC8F6");
        private Color _color3 = Utils.HexToColor("#50CE20");
        private Color _color4 = Utils.HexToColor("#B79E76");
        private Color _color5 = Utils.HexToColor("#F02ECA");
        private Color _color6 = Utils.HexToColor("#F19514");
        private Color _color7 = Utils.HexToColor("#F24B17");
        private Color _color8 = Utils.HexToColor("#E0D10E");
        private Color _color9 = Utils.HexToColor("#15DAA8");
        private Color _color10 = Utils.HexToColor("#A047B8");
        private Color _color11 = Utils.HexToColor("#1EC8F6");
        private Color _color12 = Utils.HexToColor("#EC85FF");
        private Color _color13 = Utils.HexToColor("#E0D10E");
        private Color _color14 = Utils.HexToColor("#F03738");
        private Color _color15 = Utils.HexToColor("#50CE20");
        private Color _color16 = Utils.HexToColor("#EB8326");
        private Color _color17 = Utils.HexToColor("#3C76ED");
        private Color _color18 = Utils.HexToColor("#F19514");
        private Color _color19 = Utils.HexToColor("#FF68BF");
        private Color _color20 = Utils.HexToColor("#F02ECA");

        /// <summary>
        /// Bar thickness, used as the height of each bar's sizeDelta.
        /// </summary>
        private float _widthLine = 7f;

        void Start()
        {
            // Must come first: ShowListLine reads the anchor arrays that Init fills, and they hold
            // null until then.
            Init();

            // Example: _pointLine7 {1, 6, 10} draws two bars into Line1, from its start anchor to
            // Pos6 and from Pos6 to Pos10.
            ShowListLine(_pointLine7, _listLine[0], _color1);
            ShowListLine(_pointLine3, _listLine[1], _color2);
            ShowListLine(_pointLine11, _listLine[2], _color3);
            ShowListLine(_pointLine20, _listLine[3], _color4);
            ShowListLine(_pointLine13, _listLine[4], _color5);
            ShowListLine(_pointLine15, _listLine[5], _color6);
            ShowListLine(_pointLine6, _listLine[6], _color7);
            ShowListLine(_pointLine2, _listLine[7], _color8);
            ShowListLine(_pointLine10, _listLine[8], _color9);
            ShowListLine(_pointLine8, _listLine[9], _color10);
            ShowListLine(_pointLine17, _listLine[10], _color11);
            ShowListLine(_pointLine14, _listLine[11], _color12);
            ShowListLine(_pointLine19, _listLine[12], _color13);
            ShowListLine(_pointLine4, _listLine[13], _color14);
            ShowListLine(_pointLine9, _listLine[14], _color15);
            ShowListLine(_pointLine16, _listLine[15], _color16);
            ShowListLine(_pointLine5, _listLine[16], _color17);
            ShowListLine(_pointLine12, _listLine[17], _color18);
            ShowListLine(_pointLine18, _listLine[18], _color19);
            ShowListLine(_pointLine1, _listLine[19], _color20);
        
            // Paths are built while visible and then all hidden, so nothing shows until ShowLine
            // is called.
            for (int i = 0; i < _listLine.Length; i++)
            {
                _listLine[i].SetActive(false);
            }
        }

        private void Init()
        {
            for (int i = 0; i < _listLine.Length; i++)
            {
                _listLine[i] = this.transform.Find("Line" + (i + 1)).gameObject;
                _listPosLine[i] = _listLine[i].transform.Find((i + 1).ToString()).gameObject;
            }
            for (int i = 0; i < _listPosRound.Length; i++)
            {
                _listPosRound[i] = this.transform.Find("Pos" + (i + 1)).gameObject;
            }
        }

        /// <summary>
        /// id is the 1-based line number, 1 to 20; any other value falls outside _listLine and
        /// throws.
        /// </summary>
        public void ShowLine(int id)
        {
            _listLine[id - 1].SetActive(true);
        }

        public void HideLine(int id)
        {
            _listLine[id - 1].SetActive(false);
        }

        public void HideAllLine()
        {
            for (int i = 0; i < _listLine.Length; i++)
            {
                _listLine[i].SetActive(false);
            }
        }

        /// <summary>
        /// Adds one bar under goLine for each consecutive pair of path entries. The first pair
        /// starts from the per-line anchor and every later pair joins two PosN anchors; apart from
        /// that, both branches set the same four properties.
        /// </summary>
        private void ShowListLine(int[] listLine, GameObject goLine, Color color)
        {
            for (int i = 0; i < listLine.Length - 1; i++)
            {
                Image imgLine = Instantiate(ImgLine);
                // SetParent keeps the world transform by default, so the local scale is set back
                // to one afterwards.
                imgLine.transform.SetParent(goLine.transform);
                imgLine.color = color;
                if (i == 0)
                {
                    // The bar is centered on the midpoint of the two anchors' local positions.
                    imgLine.transform.localPosition = GetMiddlePoint(_listPosLine[listLine[i] - 1], _listPosRound[listLine[i + 1] - 1]);
                    imgLine.transform.localScale = Vector3.one;
                    // Length is the anchor distance plus 3, so consecutive bars reach slightly
                    // past their shared point and overlap there; height is _widthLine.
                    imgLine.rectTransform.sizeDelta = new Vector2(GetDistance(_listPosLine[listLine[i] - 1], _listPosRound[listLine[i + 1] - 1]) + 3f, _widthLine);
                    imgLine.transform.localEulerAngles = new Vector3(0f, 0f, GetAngleRoundLine(_listPosLine[listLine[i] - 1], _listPosRound[listLine[i + 1] - 1]));
                }
                else if (i > 0)
                {
                    imgLine.transform.localPosition = GetMiddlePoint(_listPosRound[listLine[i] - 1], _listPosRound[listLine[i + 1] - 1]);
                    imgLine.transform.localScale = Vector3.one;
                    imgLine.rectTransform.sizeDelta = new Vector2(GetDistance(_listPosRound[listLine[i] - 1], _listPosRound[listLine[i + 1] - 1]) + 3f, _widthLine);
                    imgLine.transform.localEulerAngles = new Vector3(0f, 0f, GetAngleRoundLine(_listPosRound[listLine[i] - 1], _listPosRound[listLine[i + 1] - 1]));
                }
            }
        }

        /// <summary>
        /// Returns the bar's z rotation in degrees, from −90 to 90. asin(|dy| / distance) gives the
        /// unsigned slope angle. The sign is positive when the segment rises left to right (A below
        /// and left of B, or above and right of it) and negative otherwise. A bar looks the same
        /// when turned by 180°, so this range covers every direction. Example: A (0,0), B (3,4):
        /// |dy| 4, distance 5, asin 0.8 ≈ 53.13°, positive. Two anchors at the same point give 0/0
        /// and a NaN angle.
        /// </summary>
        private float GetAngleRoundLine(GameObject vectorA, GameObject vectorB)
        {
            if (vectorA.transform.localPosition.y - vectorB.transform.localPosition.y < 0)
            {
                if (vectorA.transform.localPosition.x - vectorB.transform.localPosition.x < 0)
                {
                    // 3.1415927 is π, converting the radians from Mathf.Asin to degrees.
                    return Mathf.Asin(GetAbsY(vectorA, vectorB) / GetDistance(vectorA, vectorB)) * 180 / 3.1415927f;
                }
                else
                {
                    return Mathf.Asin(-GetAbsY(vectorA, vectorB) / GetDistance(vectorA, vectorB)) * 180 / 3.1415927f;
                }
            }
            else
            {
                if (vectorA.transform.localPosition.x - vectorB.transform.localPosition.x < 0)
                {
                    return Mathf.Asin(-GetAbsY(vectorA, vectorB) / GetDistance(vectorA, vectorB)) * 180 / 3.1415927f;
                }
                else
                {
                    return Mathf.Asin(GetAbsY(vectorA, vectorB) / GetDistance(vectorA, vectorB)) * 180 / 3.1415927f;
                }
            }
        }

        private Vector2 GetMiddlePoint(GameObject vectorA, GameObject vectorB)
        {
            return new Vector2((vectorA.transform.localPosition.x + vectorB.transform.localPosition.x) / 2,
                           (vectorA.transform.localPosition.y + vectorB.transform.localPosition.y) / 2);
        }

        /// <summary>
        /// Euclidean distance built from the absolute axis differences; squaring makes their sign
        /// irrelevant anyway.
        /// </summary>
        private float GetDistance(GameObject vectorA, GameObject vectorB)
        {
            return Mathf.Sqrt(Mathf.Pow(GetAbsX(vectorA, vectorB), 2) + Mathf.Pow(GetAbsY(vectorA, vectorB), 2));
        }

        private float GetAbsX(GameObject vectorA, GameObject vectorB)
        {
            return Mathf.Abs(vectorA.transform.localPosition.x - vectorB.transform.localPosition.x);
        }
        private float GetAbsY(GameObject vectorA, GameObject vectorB)
        {
            return Mathf.Abs(vectorA.transform.localPosition.y - vectorB.transform.localPosition.y);
        }
    }
}
