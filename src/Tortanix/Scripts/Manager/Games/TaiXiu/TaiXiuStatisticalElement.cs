/*
 * Gives a result cell access to its child label TxtResult, and carries three die values and a
 * session ID.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Tortanix.Scripts.Manager.Games.TaiXiu
{
    public class TaiXiuStatisticalElement : MonoBehaviour
    {
        private Text _TxtResult;
        private int _Dice1;
        private int _Dice2;
        private int _Dice3;
        private long _SessionID;

        /// <summary>
        /// Finds the child named TxtResult on first use and caches it; later calls return the
        /// cached Text.
        /// </summary>
        public Text TxtResult
        {
            get
            {
                if (_TxtResult != null)
                {
                    return _TxtResult;
                }

                return _TxtResult = transform.Find("TxtResult").GetComponent<Text>();
            }
        }

        public int Dice1
        {
            get { return _Dice1; }
            set { _Dice1 = value; }
        }

        public int Dice2
        {
            get { return _Dice2; }
            set { _Dice2 = value; }
        }

        public int Dice3
        {
            get { return _Dice3; }
            set { _Dice3 = value; }
        }

        public long SesstionID
        {
            get { return _SessionID; }
            set { _SessionID = value; }
        }
    }
}
