/*
 * Row view for the cash history list: CreateReference finds the four child Text components by name
 * and must run before SetInfo, which writes its four strings into them.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ObroTor
{
    public class HistoryCashElement : MonoBehaviour
    {
       
        [HideInInspector] public Text timeText;
        [HideInInspector] public Text moneyText;
		[HideInInspector] public Text totalText;
        [HideInInspector] public Text noteText;


        public void CreateReference()
        {
			timeText = MiniDragonUtils.FindChildByName<Text>(this.gameObject, "Time");
			moneyText = MiniDragonUtils.FindChildByName<Text>(this.gameObject, "Money");
			totalText = MiniDragonUtils.FindChildByName<Text>(this.gameObject, "Total");
			noteText = MiniDragonUtils.FindChildByName<Text>(this.gameObject, "Note");
        }

		/// <summary>
		/// Strings are shown exactly as given; des goes to the Note label.
		/// </summary>
		public void SetInfo(string time, string money, string total, string des)
        {
            timeText.text = time;
            moneyText.text = money;
			totalText.text = total;
            noteText.text = des;
        }
    }
}
