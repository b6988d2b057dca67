/*
 * Fills one row of the lucky wheel history list from a HistoryModelElement. The row shows the spin
 * id, the time and the descriptions from the circle and special configs held in
 * GameManager.GameConfig. MapData looks up the row's labels by child path on every call and blanks
 * them before writing. A reused row therefore never keeps text from its previous model.
 */
using Tortanix.Scripts.Configs;
using Tortanix.Scripts.Models.Games.Vqmm;
using UnityEngine.UI;
using UnityEngine;

namespace Tortanix.Scripts.Managers.Games.Vqmm
{
    public class LwHistoryElement : MonoBehaviour
    {
        private Text txt_Id;
        private Text txt_Date;
        private Text txt_ResultCircle;
        private Text txt_Result;
        private LuckyWheelConfig CircleConfig;
        private LuckyWheelConfig ResultConfig;
        /// <summary>
        /// Each path must exist under this row. If one is missing, Find returns null and the
        /// GetComponent call throws.
        /// </summary>
        private void Init()
        {
            txt_Id = transform.Find("Number").GetComponent<Text>();
            txt_Date = transform.Find("Date").GetComponent<Text>();
            txt_ResultCircle = transform.Find("Group/IconCircle/Text").GetComponent<Text>();
            txt_Result = transform.Find("Group/Icon/Text").GetComponent<Text>();
        }
        private void Clear()
        {
            txt_Id.text = string.Empty;
            txt_Date.text = string.Empty;
            txt_ResultCircle.text = string.Empty;
            txt_Result.text = string.Empty;
        }
        public void MapData(HistoryModelElement model)
        {
            Init();
            Clear();
            // SpinId 42 is shown as "#42".
            txt_Id.text = "#" + model.SpinId;
            // The date is day-first with a 24-hour clock and seconds. Rank rows drop the seconds.
            txt_Date.text = model.CreatedTime.ToString("dd/MM/yyyy HH:mm:ss");
            // PositionOut indexes the special config and PositionIn the circle config; an index
            // outside either list throws. A config whose text is absent parses as null, and its
            // label stays empty.
            ResultConfig = GameManager.GameConfig.LuckyWheelSpecialConfig != null ? GameManager.GameConfig.LuckyWheelSpecialConfig[model.PositionOut] : null;
            CircleConfig = GameManager.GameConfig.LuckyWheelCircleConfig != null ? GameManager.GameConfig.LuckyWheelCircleConfig[model.PositionIn] : null;
            txt_ResultCircle.text = CircleConfig != null ? CircleConfig.Description : string.Empty;
            txt_Result.text = ResultConfig != null ? ResultConfig.Description : string.Empty;
        }
    }
}
