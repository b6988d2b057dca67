/*
 * Creating gift codes takes two server calls. OnClickCreate checks the value and quantity and asks
 * the connector for a campaign. The returned quantity and value fill a yes/no popup, and only the
 * okay button calls Confirm. Confirm sends the campaign ID, then lists the created codes one per
 * line and refreshes the account.
 */
using Tortanix.Scripts.Models.Profile;
using UnityEngine;
using UnityEngine.UI;

namespace Tortanix.Scripts.Manager.Profile
{
    /// <summary>
    /// Creates a batch of gift codes: the value of a code and how many, then a confirm of the
    /// total cost, after which the codes show.
    /// </summary>
    public class CreateGiftCodeControler : MonoBehaviour
    {
        private InputField _inputValue;
        private InputField _inputQuantity;
        private Text _txtCodes;

        private void Awake()
        {
            _inputValue = transform.Find("InputValue").GetComponent<InputField>();
            _inputQuantity = transform.Find("InputQuantity").GetComponent<InputField>();
            _txtCodes = transform.Find("TxtCodes").GetComponent<Text>();
            transform.Find("BtnCreate").GetComponent<Button>().onClick.AddListener(OnClickCreate);
        }

        private void OnClickCreate()
        {
            long value;
            int quantity;
            // Both fields must parse and be above zero. For example, a quantity of "0" shows the
            // prompt, and so does a value typed as "1,000", because long.TryParse rejects the
            // group separator.
            if (!long.TryParse(_inputValue.text, out value) || !int.TryParse(_inputQuantity.text, out quantity) || value <= 0 || quantity <= 0)
            {
                BDontDestroySingleton<PopupManager>.Instance.ShowMessage("Vui lòng nhập giá trị và số lượng.", 3f);
                return;
            }
            // The total uses the value and quantity the server sent back, so 500 and 4 show 2,000.
            // The close button is given no action.
            BDontDestroySingleton<GameManager>.Instance.Connector.CreateCampaign(value, quantity, campaign =>
                BDontDestroySingleton<PopupManager>.Instance.ShowMessageConfirmYesNo(
                    "Tạo " + campaign.Quantity + " mã, tổng " + Utils.NumberGroup(campaign.Value * campaign.Quantity) + " Zon?",
                    K.Lang.ButtonClose, K.Lang.ButtonOkay, () => Confirm(campaign), null));
        }

        private void Confirm(GiftCodeCampaignModel campaign)
        {
            BDontDestroySingleton<GameManager>.Instance.Connector.ConfirmCreateCampaign(campaign.CampaignID, created =>
            {
                _txtCodes.text = string.Join("\n", created.Codes);
                BDontDestroySingleton<GameManager>.Instance.UpdateAccount();
            });
        }
    }
}
