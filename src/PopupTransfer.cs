using Tortanix.Scripts.Models.Shop;
using Tortanix.Scripts.Models.Shop.Transfer;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The transfer form, opened from an agency with the agency's nickname as the receiver: the amount
/// and the reason are sent, and a confirm of the balance left makes the transfer.
/// </summary>
public class PopupTransfer : MonoBehaviour
{
    private InputField _inputNickName;
    private InputField _inputAmount;
    private InputField _inputReason;

    private void Awake()
    {
        _inputNickName = transform.Find("InputNickName").GetComponent<InputField>();
        _inputAmount = transform.Find("InputAmount").GetComponent<InputField>();
        _inputReason = transform.Find("InputReason").GetComponent<InputField>();
        transform.Find("BtnClose").GetComponent<Button>().onClick.AddListener(() => gameObject.SetActive(false));
        transform.Find("BtnTransfer").GetComponent<Button>().onClick.AddListener(OnClickTransfer);
    }

    public void ShowAgencyTransfer(string nickName)
    {
        gameObject.SetActive(true);
        _inputNickName.text = nickName;
    }

    /// <summary>
    /// An amount that is not a number goes as 0, for the server to refuse.
    /// </summary>
    private void OnClickTransfer()
    {
        long amount;
        long.TryParse(_inputAmount.text, out amount);
        var input = new InputTransferModel { NickName = _inputNickName.text, TotalZonWillTranfer = amount, Reason = _inputReason.text };
        BDontDestroySingleton<GameManager>.Instance.Connector.TransferAccount(input, transfer =>
            BDontDestroySingleton<PopupManager>.Instance.ShowMessageConfirmYesNo(
                "Chuyển " + Utils.NumberGroup(input.TotalZonWillTranfer) + " Zon cho " + input.NickName + ", số dư còn " + Utils.NumberGroup(transfer.ZonValue) + " Zon?",
                K.Lang.ButtonClose, K.Lang.ButtonOkay, Confirm, null));
    }

    private void Confirm()
    {
        BDontDestroySingleton<GameManager>.Instance.Connector.ConfirmTransferAccount(result =>
        {
            BDontDestroySingleton<GameManager>.Instance.AccountInfo.ZonBalance = result.ZonBalance;
            BDontDestroySingleton<GameManager>.Instance.AccountInfo.ZeniBalance = result.ZeniBalance;
            BDontDestroySingleton<PopupManager>.Instance.ShowMessage("Đã chuyển cho " + result.Nickname + ".", 3f);
            gameObject.SetActive(false);
        });
    }
}
