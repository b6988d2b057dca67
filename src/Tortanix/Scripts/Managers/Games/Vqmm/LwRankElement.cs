/*
 * Fills one row of the lucky wheel top-rank list with the spin id, time, circle description and
 * nickname. It follows the history row's pattern: MapData looks up the labels by child path,
 * blanks them, then writes the values, so a reused row drops its old text. Only the circle config
 * is read.
 */
using System.Resources;
using Tortanix.Scripts.Models.Games.Vqmm;
using Tortanix.Scripts.Configs;
using UnityEngine.UI;
using UnityEngine;

namespace Tortanix.Scripts.Managers.Games.Vqmm
{
    public class LwRankElement : MonoBehaviour
    {
        private Text txt_Id;
        private Text txt_Date;
        private Text txt_ResultCircle;
        private Text txt_Nickname;
        private LuckyWheelConfig CircleConfig;
        /// <summary>
        /// A missing child path makes GetComponent throw, because Find returns null.
        /// </summary>
        private void Init()
        {
            txt_Id = transform.Find("Number").GetComponent<Text>();
            txt_Date = transform.Find("Date").GetComponent<Text>();
            txt_ResultCircle = transform.Find("Group/IconCircle/Text").GetComponent<Text>();
            txt_Nickname = transform.Find("Nickname").GetComponent<Text>();
        }
        private void Clear()
        {
            txt_Id.text = string.Empty;
            txt_Date.text = string.Empty;
            txt_ResultCircle.text = string.Empty;
            txt_Nickname.text = string.Empty;
        }
        public void MapData(LwRankModel model)
        {
            Init();
            Clear();
            txt_Id.text = "#" + model.SpinId;
            // The time is shown to the minute, without seconds, unlike history rows.
            txt_Date.text = model.CreatedTime.ToString("dd/MM/yyyy HH:mm");
            // Only the circle config is used here; PositionIn outside its range throws. A config
            // whose text is absent parses as null, and the label stays empty.
            CircleConfig = GameManager.GameConfig.LuckyWheelCircleConfig != null ? GameManager.GameConfig.LuckyWheelCircleConfig[model.PositionIn] : null;
            txt_ResultCircle.text = CircleConfig != null ? CircleConfig.Description : string.Empty;
            // The nickname is copied as is, with no fallback for an empty value.
            txt_Nickname.text = model.Nickname;
        }
    }
}
