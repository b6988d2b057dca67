/*
 * Row view for the game history list: CreateReference finds the Time, Room, Money and Note Text
 * children by name, and SetInfo then writes its four strings into them, so the lookup must come
 * first.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ObroTor
{
    public class HistoryGameElement : MonoBehaviour
    {

        [HideInInspector]
        public Text timeText;
        [HideInInspector]
        public Text roomText;
        [HideInInspector]
        public Text moneyText;
        [HideInInspector]
        public Text noteText;


        public void CreateReference()
        {
            timeText = MiniDragonUtils.FindChildByName<Text>(this.gameObject, "Time");
            roomText = MiniDragonUtils.FindChildByName<Text>(this.gameObject, "Room");
            moneyText = MiniDragonUtils.FindChildByName<Text>(this.gameObject, "Money");
            noteText = MiniDragonUtils.FindChildByName<Text>(this.gameObject, "Note");
        }
        /// <summary>
        /// Strings are shown exactly as given with no formatting; des goes to the Note label.
        /// </summary>
        public void SetInfo(string time, string room, string money, string des)
        {

            timeText.text = time;
            roomText.text = room;
            moneyText.text = money;
            noteText.text = des;
        }

    }
}
