/*
 * Builds the auto-spin popup from its child objects and turns a count button press into an
 * auto-spin run. Init looks up the labels and toggles and wires one button for each entry of
 * Counts. Show recomputes the line count and total bet from the model each time it opens.
 * OnClickCount closes the popup and hands the run to the AutoSpinController, either as a server
 * config of conditions or as a plain client count. Init must run before Show or any click, since
 * the fields stay null until then.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Tortanix.Scripts.Models.Games.VQZ;

namespace Tortanix.Scripts.Manager.Games.VQZ
{
    /// <summary>
    /// The auto-spin popup: the lines that the run plays (the model's LineData) and the total bet,
    /// a switch for the server's run, and one button for each count. The server's run stops at its
    /// count, and also on a jackpot when that box is ticked.
    /// </summary>
    public class AutoSpinView : VQZBehaviour
    {
        /// <summary>
        /// Each count needs a child button named "Btn" plus the number, such as "Btn50"; a count
        /// without that child makes Init fail on a null reference.
        /// </summary>
        public static readonly int[] Counts = { 10, 50, 100, 500 };

        private Text _txtLines;
        private Text _txtTotalBet;
        private Toggle _toggleServer;
        private Toggle _toggleJackpot;

        public void Init()
        {
            _txtLines = transform.Find("TxtLines").GetComponent<Text>();
            _txtTotalBet = transform.Find("TxtTotalBet").GetComponent<Text>();
            _toggleServer = transform.Find("ToggleServer").GetComponent<Toggle>();
            _toggleJackpot = transform.Find("ToggleJackpot").GetComponent<Toggle>();
            foreach (int count in Counts)
            {
                int n = count;
                transform.Find("Btn" + n).GetComponent<Button>().onClick.AddListener(() => OnClickCount(n));
            }
            transform.Find("BtnClose").GetComponent<Button>().onClick.AddListener(Hide);
        }

        public void Show()
        {
            gameObject.SetActive(true);
            // ParseLineData drops malformed and repeated parts, so only real lines count: "1,3,5"
            // gives 3 lines, and with BetValue 1000 the total shows 3000.
            List<int> lines = CoreData.ParseLineData(Model.LineData);
            _txtLines.text = lines.Count.ToString();
            _txtTotalBet.text = Utils.NumberGroup(lines.Count * Model.BetValue);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        private void OnClickCount(int count)
        {
            Hide();
            // Both the switch and Controller.IsPlayReal are needed; with the switch on but no real
            // play, the client run of the same count starts instead.
            if (_toggleServer.isOn && Controller.IsPlayReal)
            {
                // The count condition is always sent; the jackpot condition, with Value 1, is
                // added only when its box is ticked.
                var conditions = new List<ConditionModel> { new ConditionModel { Condition = ECondition.SpinCount, Value = count } };
                if (_toggleJackpot.isOn)
                {
                    conditions.Add(new ConditionModel { Condition = ECondition.WinJackpot, Value = 1 });
                }
                // Room, lines and money type are read from the model at the moment of the click.
                Controller.AutoController.StartAutoServer(new AutoServerConfig
                {
                    RoomId = Model.RoomId,
                    LineData = Model.LineData,
                    MoneyType = Model.MoneyType,
                    List = conditions,
                });
            }
            else
            {
                Controller.AutoController.StartAutoClient(count);
            }
        }
    }
}
