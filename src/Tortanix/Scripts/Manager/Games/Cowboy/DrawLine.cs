/*
 * Builds 25 coloured payline drawings out of cloned UI Image segments, then shows or hides them by
 * 1-based line number. On Start, FindObject collects the Line1 to Line25 children, each line's
 * anchor child and the Front1 to Front15 spots. InitLine then turns each integer path into a chain
 * of rotated, stretched bars under its line object, and every line is switched off. After Start,
 * ShowLine, HideLine and HideAllLine only toggle these prebuilt objects, so the child hierarchy
 * must stay as FindObject expects.
 */
using UnityEngine;
using UnityEngine.UI;
using Tortanix.Scripts.Manager.Games.Cowboy;

namespace Tortanix.Scripts.Manager.Games.Cowboy
{
public class DrawLine : BSingleton<DrawLine> {


    private GameObject[] line = new GameObject[25];
    private GameObject[] linePos = new GameObject[25];
    private GameObject[] spot = new GameObject[15];

    /// <summary>
    /// Each path holds a 1-based anchor index first, then 1-based spot indices in order, so a path
    /// of n values draws n-1 bars. In every path Start uses, the first value equals the number of
    /// the line it is drawn into: doiXung1 starts with 20 and goes into line[19].
    /// </summary>
    private int[] doiXung1 = { 20, 1, 12, 14, 5 };
    private int[] doiXung2 = { 8, 1, 2, 14, 15 };
    private int[] zingZag1 = { 2, 1, 5 };
    private int[] zingZag2 = { 14, 1, 7, 3, 9, 5 };
    private int[] doiXung3 = { 17, 6, 7, 13, 9, 10 };
    private int[] doiXung4 = { 7, 6, 12, 14, 10 };
    private int[] ngang = { 1, 6, 10 };
    private int[] doiXung7 = { 10, 6, 12, 4, 10 };
    private int[] doiXung5 = { 23, 6, 12, 3, 14, 10 };
    private int[] doiXung6 = { 15, 11, 7, 13, 9, 15 };
    private int[] doiXung8 = { 9, 11, 12, 4, 5 };
    private int[] ngang1 = { 3, 11, 15 };
    private int[] doiXung9 = { 21, 11, 2, 4, 15 };
    private int[] zingZag3 = { 18, 5, 4, 13, 2, 1 };
    private int[] zingZag4 = { 5, 5, 13, 1 };
    private int[] zingZag5 = { 12, 5, 9, 7, 1 };
    private int[] zingZag6 = { 24, 5, 14, 3, 12, 1 };
    private int[] zingZag7 = { 6, 10, 4, 2, 6 };
    private int[] zingZag8 = { 22, 10, 4, 13, 2, 6 };
    private int[] zingZag9 = { 16, 9, 3, 7, 6 };
    private int[] zingZag10 = { 11, 10, 14, 2, 6 };
    private int[] zingZag11 = { 19, 15, 14, 3, 12, 11 };
    private int[] zingZag12 = { 13, 15, 9, 7, 11 };
    private int[] zingZag13 = { 4, 15, 3, 11 };
    private int[] zingZag14 = { 25, 15, 4, 13, 2, 11 };

    /// <summary>
    /// Start pairs color1 to color25 with line[0] to line[24] in order; several hex values repeat.
    /// </summary>
    private Color color1 = Utils.HexToColor("00a230ff");
    private Color color2 = Utils.HexToColor("00afffff");
    private Color color3 = Utils.HexToColor("e1f333ff");
    private Color color4 = Utils.HexToColor("d93e71ff");
    private Color color5 = Utils.HexToColor("90ffefff");
    private Color color6 = Utils.HexToColor("afff00ff");
    private Color color7 = Utils.HexToColor("ff0000ff");
    private Color color8 = Utils.HexToColor("1600ffff");
    private Color color9 = Utils.HexToColor("fe7bffff");
    private Color color10 = Utils.HexToColor("fff019ff");
    private Color color11 = Utils.HexToColor("00afffff");
    private Color color12 = Utils.HexToColor("ff9100ff");
    private Color color13 = Utils.HexToColor("ff00c6ff");
    private Color color14 = Utils.HexToColor("00a230ff");
    private Color color15 = Utils.HexToColor("faff00ff");
    private Color color16 = Utils.HexToColor("07ff00ff");
    private Color color17 = Utils.HexToColor("082fd6ff");
    private Color color18 = Utils.HexToColor("afff00ff");
    private Color color19 = Utils.HexToColor("baa6ffff");
    private Color color20 = Utils.HexToColor("00afffff");
    private Color color21 = Utils.HexToColor("00a230ff");
    private Color color22 = Utils.HexToColor("00afffff");
    private Color color23 = Utils.HexToColor("e1f333ff");
    private Color color24 = Utils.HexToColor("d93e71ff");
    private Color color25 = Utils.HexToColor("90ffefff");

    /// <summary>
    /// FindObject has to run first because InitLine reads linePos and spot. Lines are built active
    /// and only then switched off, so nothing shows until ShowLine.
    /// </summary>
    private void Start() {
        FindObject();

        InitLine(ngang, line[0], color1);
        InitLine(zingZag1, line[1], color2);
        InitLine(ngang1, line[2], color3);
        InitLine(zingZag13, line[3], color4);
        InitLine(zingZag4, line[4], color5);
        InitLine(zingZag7, line[5], color6);
        InitLine(doiXung4, line[6], color7);
        InitLine(doiXung2, line[7], color8);
        InitLine(doiXung8, line[8], color9);
        InitLine(doiXung7, line[9], color10);
        InitLine(zingZag10, line[10], color11);
        InitLine(zingZag5, line[11], color12);
        InitLine(zingZag12, line[12], color13);
        InitLine(zingZag2, line[13], color14);
        InitLine(doiXung6, line[14], color15);
        InitLine(zingZag9, line[15], color16);
        InitLine(doiXung3, line[16], color17);
        InitLine(zingZag3, line[17], color18);
        InitLine(zingZag11, line[18], color19);
        InitLine(doiXung1, line[19], color20);
        InitLine(doiXung9, line[20], color21);
        InitLine(zingZag8, line[21], color22);
        InitLine(doiXung5, line[22], color23);
        InitLine(zingZag6, line[23], color24);
        InitLine(zingZag14, line[24], color25);

        for (int i = 0; i < 25; i++) {
            line[i].SetActive(false);
        }
    }


    private void FindObject() {
        for (int i = 0; i < 25; i++) {
            // Transform.Find returns null for a missing child, so a renamed LineN or anchor makes
            // the .gameObject access throw and halts Start.
            line[i] = transform.Find("Line" + (i + 1)).gameObject;
            linePos[i] = line[i].transform.Find((i + 1).ToString()).gameObject;
        }
        for (int i = 0; i < 15; i++) {
            spot[i] = transform.Find("Front" + (i + 1)).gameObject;
        }
    }

    private Color colorLine;
    /// <summary>
    /// Bar thickness in UI units. ImgLine is the template cloned for every bar and must be assigned
    /// before Start.
    /// </summary>
    private float widthLine = 7;
    public Image ImgLine;

    /// <summary>
    /// Bar 0 runs from the path's anchor to its first spot, and each later bar joins two
    /// consecutive spots. Each bar sits at the midpoint, is 3 units longer than the gap so
    /// neighbouring bars overlap at the joints, and is turned by RotateLine. With ngang {1, 6, 10},
    /// bar one links linePos[0] to spot[5] and bar two links spot[5] to spot[9].
    /// </summary>
    private void InitLine(int[] array, GameObject parent, Color color) {
        for (int i = 0; i < array.Length - 1; i++) {
            Image obj = Instantiate(ImgLine);
            obj.transform.SetParent(parent.transform);
            obj.color = color;
            if (i == 0) {
                obj.transform.localPosition = findPoint(linePos[array[i] - 1], spot[array[i + 1] - 1]);
                obj.transform.localScale = Vector3.one;
                obj.rectTransform.sizeDelta = new Vector2(distance(linePos[array[i] - 1], spot[array[i + 1] - 1]) + 3, widthLine);
                obj.transform.localEulerAngles = new Vector3(0, 0, RotateLine(linePos[array[i] - 1], spot[array[i + 1] - 1]));
            } else if (i > 0) {
                obj.transform.localPosition = findPoint(spot[array[i] - 1], spot[array[i + 1] - 1]);
                obj.transform.localScale = Vector3.one;
                obj.rectTransform.sizeDelta = new Vector2(distance(spot[array[i] - 1], spot[array[i + 1] - 1]) + 3, widthLine);
                obj.transform.localEulerAngles = new Vector3(0, 0, RotateLine(spot[array[i] - 1], spot[array[i + 1] - 1]));
            }
        }
    }

    /// <summary>
    /// Returns the slope in degrees from -90 to 90. Asin of |dy| over the distance gives the size,
    /// and the sign is positive when the point further right is also higher. For p1 (0,0) and p2
    /// (3,4) the result is asin(0.8) = 53.13, and swapping the points gives the same value, because
    /// a bar has no direction.
    /// </summary>
    private float RotateLine(GameObject p1, GameObject p2) {
        if (p1.transform.localPosition.y - p2.transform.localPosition.y < 0) {
            if (p1.transform.localPosition.x - p2.transform.localPosition.x < 0) {
                return Mathf.Asin(deltaY(p1, p2) / distance(p1, p2)) * 180 / Mathf.PI;
            }
            return Mathf.Asin(-deltaY(p1, p2) / distance(p1, p2)) * 180 / Mathf.PI;
        } else {
            if (p1.transform.localPosition.x - p2.transform.localPosition.x < 0) {
                return Mathf.Asin(-deltaY(p1, p2) / distance(p1, p2)) * 180 / Mathf.PI;
            }
            return Mathf.Asin(deltaY(p1, p2) / distance(p1, p2)) * 180 / Mathf.PI;
        }
    }

    /// <summary>
    /// Bars are centred on their position, so placing one at the midpoint makes its ends reach both
    /// points.
    /// </summary>
    private Vector2 findPoint(GameObject p1, GameObject p2) {
        return new Vector2((p1.transform.localPosition.x + p2.transform.localPosition.x) / 2, (p1.transform.localPosition.y + p2.transform.localPosition.y) / 2);
    }

    /// <summary>
    /// Squaring makes the Abs in deltaX and deltaY irrelevant here, but RotateLine relies on deltaY
    /// being non-negative.
    /// </summary>
    private float distance(GameObject p1, GameObject p2) {
        return Mathf.Sqrt(Mathf.Pow(deltaX(p1, p2), 2) + Mathf.Pow(deltaY(p1, p2), 2));
    }

    private float deltaX(GameObject p1, GameObject p2) {
        return Mathf.Abs(p1.transform.localPosition.x - p2.transform.localPosition.x);
    }

    private float deltaY(GameObject p1, GameObject p2) {
        return Mathf.Abs(p1.transform.localPosition.y - p2.transform.localPosition.y);
    }

    /// <summary>
    /// Ids are 1-based, and values outside 1 to 25 are ignored instead of throwing.
    /// </summary>
    public void ShowLine(int lineId) {
        if (lineId >= 1 && lineId <= 25) {
            line[lineId - 1].SetActive(true);
        }
    }

    public void HideLine(int lineId) {
        if (lineId >= 1 && lineId <= 25) {
            line[lineId - 1].SetActive(false);
        }
    }

    public void HideAllLine() {
        for (int i = 0; i < 25; i++) {
            line[i].SetActive(false);
        }
    }
}
}
