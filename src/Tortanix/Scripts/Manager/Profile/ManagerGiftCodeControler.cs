/*
 * Lists the player's gift-code campaigns, fetched from the server each time the object is enabled.
 * Each campaign gets one row cloned from a hidden template. A row's cancel button asks the server
 * to cancel that campaign, then refreshes the account and fetches the list again.
 */
using System.Collections.Generic;
using Tortanix.Scripts.Models.Profile;
using UnityEngine;
using UnityEngine.UI;

namespace Tortanix.Scripts.Manager.Profile
{
    /// <summary>
    /// The gift-code batches the player made, each with how many codes were used, and a cancel
    /// that returns the unused ones.
    /// </summary>
    public class ManagerGiftCodeControler : MonoBehaviour
    {
        /// <summary>
        /// Hidden row cloned for each campaign. It stays in the scene, so it is never destroyed
        /// with the rows.
        /// </summary>
        private GameObject _template;
        /// <summary>
        /// Rows from the last fetch, destroyed before the next list is drawn so rows do not pile up
        /// on re-enable.
        /// </summary>
        private readonly List<GameObject> _rows = new List<GameObject>();

        private void Awake()
        {
            _template = transform.Find("Element").gameObject;
            _template.SetActive(false);
        }

        private void OnEnable()
        {
            // Runs on every enable, so reopening the panel always shows a fresh server list.
            BDontDestroySingleton<GameManager>.Instance.Connector.GetCampaignsManager(ShowList);
        }

        private void ShowList(List<GiftCodeCampaignModel> campaigns)
        {
            foreach (GameObject row in _rows)
            {
                Destroy(row);
            }
            _rows.Clear();
            foreach (GiftCodeCampaignModel campaign in campaigns)
            {
                // Clones are placed under the template's parent so they sit in the same layout.
                GameObject row = Instantiate(_template, _template.transform.parent, false);
                row.name = "Campaign" + campaign.CampaignID;
                row.SetActive(true);
                // The row reads value x quantity, then the used count in brackets, with X appended
                // when the campaign is cancelled.
                row.transform.Find("TxtInfo").GetComponent<Text>().text = Utils.NumberGroup(campaign.Value) + " x " + campaign.Quantity
                    + " (" + campaign.Used + ")" + (campaign.Cancelled ? " X" : string.Empty);
                Button cancel = row.transform.Find("BtnCancel").GetComponent<Button>();
                cancel.gameObject.SetActive(!campaign.Cancelled);
                // The loop variable is captured per pass, so each button cancels its own campaign;
                // afterwards OnEnable refetches and redraws.
                cancel.onClick.AddListener(() => BDontDestroySingleton<GameManager>.Instance.Connector.CancelGiftCode(campaign.CampaignID, result =>
                {
                    BDontDestroySingleton<GameManager>.Instance.UpdateAccount();
                    OnEnable();
                }));
                _rows.Add(row);
            }
        }
    }
}
