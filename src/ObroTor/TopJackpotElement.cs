/*
 * Fills one jackpot-ranking row: CreateReference looks up its text and image children by name
 * once, and SetInfo writes the time, name, money and rank strings into them.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ObroTor
{
    /// <summary>
    /// One row of the jackpot list; CreateReference must run before SetInfo. Rows alternate their
    /// background by type.
    /// </summary>
    public class TopJackpotElement : MonoBehaviour
    {
        /// <summary>
        /// Hidden from the Inspector because CreateReference fills these fields by child name at
        /// runtime.
        /// </summary>
        [HideInInspector] public Text timeText;
        [HideInInspector] public Text nameText;
        [HideInInspector] public Text moneyText;
        [HideInInspector] public Text rankText;
        [HideInInspector] public Image background;

        public void CreateReference()
        {
            timeText = MiniDragonUtils.FindChildByName<Text>(gameObject, "Time");
            nameText = MiniDragonUtils.FindChildByName<Text>(gameObject, "Name");
            moneyText = MiniDragonUtils.FindChildByName<Text>(gameObject, "Money");
            rankText = MiniDragonUtils.FindChildByName<Text>(gameObject, "Rank");
            background = MiniDragonUtils.FindChildByName<Image>(gameObject, "Background");
        }

        public void SetInfo(string time, string name, string money, int rank, int type)
        {
            timeText.text = time;
            nameText.text = name;
            moneyText.text = money;
            // Money arrives already formatted, but rank is turned to text here.
            rankText.text = rank.ToString();
            // Even types show the background: type 2 shows it and type 3 hides it.
            background.gameObject.SetActive(type % 2 == 0);
        }
    }
}
