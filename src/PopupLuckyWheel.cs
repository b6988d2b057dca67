using System.Collections.Generic;
using Tortanix.Scripts.Configs;
using Tortanix.Scripts.Managers.Games.Vqmm;
using Tortanix.Scripts.Models;
using Tortanix.Scripts.Models.Games.Vqmm;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The lucky wheel: the turns left, a spin that lands on the positions the server draws, with
/// their labels from LuckyWheelConfig and the prize paid, and the history and top-winner lists.
/// </summary>
public class PopupLuckyWheel : MonoBehaviour
{
    private Text _txtTurn;
    private Text _txtResultCircle;
    private Text _txtResult;
    private Text _txtPrize;
    private Button _btnSpin;
    private LwHistoryManager _historyManager;
    private LwRankManager _rankManager;

    private void Awake()
    {
        _txtTurn = transform.Find("TxtTurn").GetComponent<Text>();
        _txtResultCircle = transform.Find("Result/IconCircle/Text").GetComponent<Text>();
        _txtResult = transform.Find("Result/Icon/Text").GetComponent<Text>();
        _txtPrize = transform.Find("Result/TxtPrize").GetComponent<Text>();
        _btnSpin = transform.Find("BtnSpin").GetComponent<Button>();
        _btnSpin.onClick.AddListener(OnClickSpin);
        transform.Find("BtnHistory").GetComponent<Button>().onClick.AddListener(OnClickHistory);
        transform.Find("BtnRank").GetComponent<Button>().onClick.AddListener(OnClickRank);
        transform.Find("BtnClose").GetComponent<Button>().onClick.AddListener(() => gameObject.SetActive(false));

        // Each list manager shows its list over its first child; the lists start hidden.
        _historyManager = transform.Find("LwHistory").GetComponent<LwHistoryManager>();
        _rankManager = transform.Find("LwRank").GetComponent<LwRankManager>();
        transform.Find("LwHistory/Panel").gameObject.SetActive(false);
        transform.Find("LwRank/Panel").gameObject.SetActive(false);
    }

    public void Show()
    {
        gameObject.SetActive(true);
        _historyManager.Hide();
        _rankManager.Hide();
        LoadTurn();
    }

    private void LoadTurn()
    {
        BDontDestroySingleton<GameManager>.Instance.Connector.LuckyWheelGetTurn(ShowTurn);
    }

    /// <summary>
    /// Shows the turns here and on the lobby's counter.
    /// </summary>
    private void ShowTurn(int turn)
    {
        _txtTurn.text = turn.ToString();
        if (LobbyManager.Instance != null && LobbyManager.Instance.LobbyController != null)
        {
            LobbyManager.Instance.LobbyController.ShowTurnSpin(turn);
        }
    }

    private void OnClickSpin()
    {
        BDontDestroySingleton<SoundLobbyManager>.Instance.PlaySoundClick();
        // One spin at a time: the button waits for the reply.
        _btnSpin.interactable = false;
        _txtResultCircle.text = string.Empty;
        _txtResult.text = string.Empty;
        _txtPrize.text = string.Empty;
        BDontDestroySingleton<GameManager>.Instance.Connector.LuckyWheelSpin(OnSpinDone, OnSpinFail);
    }

    private void OnSpinDone(HistoryModelElement result)
    {
        _btnSpin.interactable = true;
        _txtResultCircle.text = Label(GameManager.GameConfig.LuckyWheelCircleConfig, result.PositionIn);
        _txtResult.text = Label(GameManager.GameConfig.LuckyWheelSpecialConfig, result.PositionOut);
        _txtPrize.text = Utils.NumberGroup(result.TotalPrizeValue);
        LoadTurn();
        BDontDestroySingleton<GameManager>.Instance.UpdateAccount();
    }

    private void OnSpinFail(ResponseModel response)
    {
        _btnSpin.interactable = true;
        BDontDestroySingleton<PopupManager>.Instance.ShowMessageConfirm(response.Messenger, null);
    }

    /// <summary>
    /// The description at the position, as the history rows show it; a config whose text is
    /// absent parses as null and gives no label.
    /// </summary>
    private static string Label(Dictionary<int, LuckyWheelConfig> config, int position)
    {
        return config != null ? config[position].Description : string.Empty;
    }

    private void OnClickHistory()
    {
        BDontDestroySingleton<SoundLobbyManager>.Instance.PlaySoundClick();
        BDontDestroySingleton<GameManager>.Instance.Connector.LuckyWheelGetHistory(_historyManager.Show);
    }

    private void OnClickRank()
    {
        BDontDestroySingleton<SoundLobbyManager>.Instance.PlaySoundClick();
        BDontDestroySingleton<GameManager>.Instance.Connector.LuckyWheelGetTop(_rankManager.Show);
    }
}
