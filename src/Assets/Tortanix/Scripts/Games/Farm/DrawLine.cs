/*
 * Builds the 25 payline graphics of the slot board once at start-up and then lets callers show or
 * hide them by 1-based number. Start first looks up child objects by name, then draws each path by
 * stretching a copy of ImgLine between consecutive dots, and finally deactivates all 25 lines.
 * Each path array names a start dot inside its own line object followed by board dots. The
 * geometry helpers turn each pair of dot positions into a midpoint, a length and a rotation angle
 * for one segment.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Tortanix.Scripts.Manager.Games.Farm
{
    public class DrawLine : BSingleton<DrawLine>
    {
        /// <summary>
        /// Template image copied once per segment; each copy's rect is resized and rotated by
        /// DrawLines.
        /// </summary>
        public Image ImgLine;

        /// <summary>
        /// lines and dotPlayers are filled by LoadData and indexed by line number minus one;
        /// dotLevel1s holds the fifteen board dots.
        /// </summary>
        GameObject[] lines = new GameObject[25];
        GameObject[] dotPlayers = new GameObject[25];
        GameObject[] dotLevel1s = new GameObject[15];

        /// <summary>
        /// Each path's first value is a 1-based index into dotPlayers and the rest are 1-based
        /// indices into dotLevel1s, so the first must lie in 1..25 and the rest in 1..15; a path of
        /// n values yields n-1 segments. For _Line2 {2,1,5} the segments run from dotPlayers[1] to
        /// dotLevel1s[0], then from dotLevel1s[0] to dotLevel1s[4].
        /// </summary>
        int[] _LineCentor =
        {
            20, 1, 12, 14, 5 
        };
        int[] _Line1 =
        {
            8,1,2,14,15
        };
        int[] _Line2 =
        {
            2,1,5
        };
        int[] _Line3 =
        {
            14,1,7,3,9,5
        };
        int[] _Line4 =
        {
            17,6,7,13,9,10
        };
        int[] _Line5 =
        {
            7,6,12,14,10
        };
        int[] _Line6 =
        {
            1,6,10
        };
        int[] _Line7 =
        {
            10,6,12,4,10
        };
        int[] _Line8 =
        {
            23,6,12,3,14,10
        };
        int[] _Line9 =
        {
            15,11,7,13,9,15
        };
        int[] _Line10 =
        {
            9,11,12,4,5
        };
        int[] _Line11 =
        {
            3,11,15
        };
        int[] _Line12 =
        {
            21,11,2,4,15
        };
        int[] _Line13 =
        {
            18,5,4,13,2,1
        };
        int[] _Line14 =
        {
            5,5,13,1
        };
        int[] _Line15 =
        {
            12,5,9,7,1
        };
        int[] _Line16 =
        {
            24,5,14,3,12,1
        };
        int[] _Line17 =
        {
            6,10,4,2,6
        };
        int[] _Line18 =
        {
            22,10,4,13,2,6
        };
        int[] _Line19 =
        {
            16,9,3,7,6
        };
        int[] _Line20 =
        {
            11,10,14,2,6
        };
        int[] _Line21 =
        {
            19,15,14,3,12,11
        };   
        int[] _Line22 =
       {
            13,15,9,7,11
        };
        int[] _Line23 =
        {
            4,15,3,11
        };      
        int[] _Line24 =
        {
            25,15,4,13,2,11
        };
        /// <summary>
        /// One colour per drawn line; several hex strings repeat, so some lines share a colour.
        /// </summary>
        Color _Color1 = Utils.HexToColor ( "0075FF" );
        Color _Color2 = Utils.HexToColor ( "FFE700" );
        Color _Color3 = Utils.HexToColor ( "FF0000" );
        Color _Color4 = Utils.HexToColor ( "FF00D8" );
        Color _Color5 = Utils.HexToColor ( "00FF0C" );
        Color _Color6 = Utils.HexToColor ( "00FFCE" );
        Color _Color7 = Utils.HexToColor ( "FF8A00" );
        Color _Color8 = Utils.HexToColor ( "CCFF00" );
        Color _Color9 = Utils.HexToColor ( "FF0078" );
        Color _Color10 = Utils.HexToColor ( "C600FF" );
        Color _Color11 = Utils.HexToColor ( "00FFFF" );
        Color _Color12 = Utils.HexToColor ( "FFD800" );
        Color _Color13 = Utils.HexToColor ( "006CFF" );
        Color _Color14 = Utils.HexToColor ( "00FF4E" );
        Color _Color15 = Utils.HexToColor ( "FFE700" );
         Color _Color16 = Utils.HexToColor ( "00FFCE" );

        Color _Color17 = Utils.HexToColor ( "0075FF" );
        Color _Color18 = Utils.HexToColor ( "FFE700" );
          Color _Color19 = Utils.HexToColor ( "FF0000" );
        Color _Color20 = Utils.HexToColor ( "FF00D8" );
        Color _Color21 = Utils.HexToColor ( "00FF0C" );
        Color _Color22 = Utils.HexToColor ( "00FFCE" );
        Color _Color23 = Utils.HexToColor ( "FF8A00" );
       Color _Color24 = Utils.HexToColor ( "CCFF00" ); 
        Color _Color25 = Utils.HexToColor ( "FF0078" );

        /// <summary>
        /// Height given to every segment; only the width depends on the dots.
        /// </summary>
        float sizeY = 30f;
        void Start ()
        {
            // Must run before drawing, since DrawLines reads the dot objects that LoadData fills.
            LoadData ();

            //show line
            DrawLines ( _Line6, lines[0], _Color1 );
            // The array names do not give the slot: in each call the path's first value equals the
            // 1-based number of the target line, so every path starts at the dot inside its own
            // line object. For example, _Line2 begins with 2 and goes into lines[1].
            DrawLines ( _Line2, lines[1], _Color2 );
            DrawLines ( _Line11, lines[2], _Color3 );
            DrawLines ( _Line23, lines[3], _Color4 );
            DrawLines ( _Line14, lines[4], _Color5 );
            DrawLines ( _Line17, lines[5], _Color6 );
            DrawLines ( _Line5, lines[6], _Color7 );
            DrawLines ( _Line1, lines[7], _Color8 );
            DrawLines ( _Line10, lines[8], _Color9 );
            DrawLines ( _Line7, lines[9], _Color10 );
            DrawLines ( _Line20, lines[10], _Color11 );
            DrawLines ( _Line15, lines[11], _Color12 );
            DrawLines ( _Line22, lines[12], _Color13 );
            DrawLines ( _Line3, lines[13], _Color14 );
            DrawLines ( _Line9, lines[14], _Color15 );
            DrawLines ( _Line19, lines[15], _Color16 );
            DrawLines ( _Line4, lines[16], _Color17 );
            DrawLines ( _Line13, lines[17], _Color18 );
            DrawLines ( _Line21, lines[18], _Color19 );
            DrawLines ( _LineCentor, lines[19], _Color20 );
            DrawLines ( _Line12, lines[20], _Color21 );
            DrawLines ( _Line18, lines[21], _Color22 );
            DrawLines ( _Line8, lines[22], _Color23 );
            DrawLines ( _Line16, lines[23], _Color24 );
            DrawLines ( _Line24, lines[24], _Color25 );


            //hide lines
            for (int i = 0; i < 25; i++)
            {
                // Lines are built while visible and hidden only after all segments exist, so
                // nothing shows until ShowLine is called.
                lines[i].SetActive ( false );
            }
        }
        void LoadData ()
        {
            for (int i = 0; i < 25; i++)
            {
                // Expects children named Line1..Line25, each holding a child named by its own
                // number, plus dotOval1..dotOval15 under this object; a missing name makes Find
                // return null, and the .gameObject access then throws.
                lines[i] = transform.Find ( "Line" + ( i + 1 ) ).gameObject;
                dotPlayers[i] = lines[i].transform.Find ( ( i + 1 ).ToString () ).gameObject;
            }
            for (int i = 0; i < 15; i++)
            {
                dotLevel1s[i] = transform.Find ( "dotOval" + ( i + 1 ) ).gameObject;
            }
        }

        public void ShowLine ( int index )
        {
            // Numbers are 1-based; values outside 1..25 are ignored rather than throwing.
            if (index >= 1 && index <= 25)
            {
                lines[index - 1].SetActive ( true );
            }
        }
        public void HideLine ( int index )
        {
            if (index >= 1 && index <= 25)
            {
                lines[index - 1].SetActive ( false );
            }
        }
        public void HideAllLine ()
        {
            for (int i = 0; i < 25; i++)
            {
                lines[i].SetActive ( false );
            }
        }
        /// <summary>
        /// Creates one ImgLine copy under card for each pair of consecutive indices; the first pair
        /// starts from a dotPlayers entry, and later pairs connect dotLevel1s entries.
        /// </summary>
        void DrawLines ( int[] mang, GameObject card, Color color )
        {
            for (int i = 0; i < mang.Length - 1; i++)
            {
                Image Inew = Instantiate ( ImgLine );
                Inew.transform.SetParent ( card.transform );
                if (i == 0)
                {
                    Inew.transform.localPosition = Vmr ( dotPlayers[mang[i] - 1], dotLevel1s[mang[i + 1] - 1] );
                    // SetParent keeps the world transform, so the scale is reset to one after
                    // parenting to avoid inheriting a changed local scale.
                    Inew.transform.localScale = Vector3.one;
                    // The 3 extra units make each segment slightly longer than the dot distance;
                    // dots 50 apart give a segment 53 wide and sizeY high.
                    Inew.rectTransform.sizeDelta = new Vector2 ( Vabc ( dotPlayers[mang[i] - 1], dotLevel1s[mang[i + 1] - 1] ) + 3, sizeY ); ;
                    Inew.transform.localEulerAngles = new Vector3 ( 0, 0, Gkad ( dotPlayers[mang[i] - 1], dotLevel1s[mang[i + 1] - 1] ) );
                }
                else if (i > 0)
                {
                    Inew.transform.localPosition = Vmr ( dotLevel1s[mang[i] - 1], dotLevel1s[mang[i + 1] - 1] );
                    Inew.transform.localScale = Vector3.one;
                    Inew.rectTransform.sizeDelta = new Vector2 ( Vabc ( dotLevel1s[mang[i] - 1], dotLevel1s[mang[i + 1] - 1] ) + 3, sizeY ); ;
                    Inew.transform.localEulerAngles = new Vector3 ( 0, 0, Gkad ( dotLevel1s[mang[i] - 1], dotLevel1s[mang[i + 1] - 1] ) );
                }
            }
        }
        /// <summary>
        /// Returns the segment angle in degrees within -90..90 as the asin of the vertical gap over
        /// the distance. It is positive when the segment rises from left to right and negative when
        /// it falls, whichever end is g1. For g1 at (0,0) and g2 at (30,40) the gap is 40 and the
        /// distance 50, so the result is asin(0.8), about 53.13 degrees.
        /// </summary>
        float Gkad ( GameObject g1, GameObject g2 )
        {
            if (g1.transform.localPosition.y - g2.transform.localPosition.y < 0)
            {
                if (g1.transform.localPosition.x - g2.transform.localPosition.x < 0)
                {
                    return Mathf.Asin ( Vf ( g1, g2 ) / Vabc ( g1, g2 ) ) * 180 / Mathf.PI;
                }
                else
                {
                    return Mathf.Asin ( -Vf ( g1, g2 ) / Vabc ( g1, g2 ) ) * 180 / Mathf.PI;
                }
            }
            else
            {
                if (g1.transform.localPosition.x - g2.transform.localPosition.x < 0)
                {
                    return Mathf.Asin ( -Vf ( g1, g2 ) / Vabc ( g1, g2 ) ) * 180 / Mathf.PI;
                }
                else
                {
                    return Mathf.Asin ( Vf ( g1, g2 ) / Vabc ( g1, g2 ) ) * 180 / Mathf.PI;
                }
            }
        }
        /// <summary>
        /// Midpoint of the two dots' local positions, used as the segment centre; for (0,0) and
        /// (30,40) it is (15,20), and z becomes 0 when assigned to localPosition.
        /// </summary>
        Vector2 Vmr ( GameObject g1, GameObject g2 )
        {
            Vector2 v = new Vector2 ( ( g1.transform.localPosition.x + g2.transform.localPosition.x ) / 2, ( g1.transform.localPosition.y + g2.transform.localPosition.y ) / 2 );
            return v;
        }
        /// <summary>
        /// Straight-line distance built from the absolute x and y gaps of V1 and Vf; 50 for the
        /// example above.
        /// </summary>
        float Vabc ( GameObject g1, GameObject g2 )
        {
            return Mathf.Sqrt ( Mathf.Pow ( V1 ( g1, g2 ), 2 ) + Mathf.Pow ( Vf ( g1, g2 ), 2 ) );
        }
        float V1 ( GameObject g1, GameObject g2 )
        {
            return Mathf.Abs ( g1.transform.localPosition.x - g2.transform.localPosition.x );
        }
        float Vf ( GameObject g1, GameObject g2 )
        {
            return Mathf.Abs ( g1.transform.localPosition.y - g2.transform.localPosition.y );
        }
    }
}
