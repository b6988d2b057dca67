using Tortanix.Scripts.Models.Common;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One rank row: the place, taken from the row's order in the list, the avatar, the nickname and
/// the amount.
/// </summary>
public class RankElement : MonoBehaviour
{
    public void LoadData(RankModel model)
    {
        transform.Find("TxtRank").GetComponent<Text>().text = (transform.GetSiblingIndex() + 1).ToString();
        transform.Find("ImgAvatar").GetComponent<Image>().sprite = BDontDestroySingleton<ResourcesManager>.Instance.LoadAvatar(model.AvatarID);
        transform.Find("TxtNickName").GetComponent<Text>().text = model.NickName;
        transform.Find("TxtAmount").GetComponent<Text>().text = Utils.NumberGroup(model.ZonAmount);
    }
}
