/*
 * Shows one top-winner row as three Text children named Rank, Name and Money, looked up by name
 * under this object; SetInfo copies strings that are already formatted into them unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ObroTor
{
    /// <summary>
    /// One row of the top winner list; CreateReference must run before SetInfo.
    /// </summary>
    public class TopWinElement : MonoBehaviour
    {
        /// <summary>
        /// Hidden in the Inspector because CreateReference fills these, not the scene.
        /// </summary>
        [HideInInspector] public Text rankText;
        [HideInInspector] public Text nameText;
        [HideInInspector] public Text moneyText;

        public void CreateReference()
        {
            rankText = MiniDragonUtils.FindChildByName<Text>(gameObject, "Rank");
            nameText = MiniDragonUtils.FindChildByName<Text>(gameObject, "Name");
            moneyText = MiniDragonUtils.FindChildByName<Text>(gameObject, "Money");
        }

        public void SetInfo(string rank, string name, string money)
        {
            rankText.text = rank;
            nameText.text = name;
            moneyText.text = money;
        }
    }
}
