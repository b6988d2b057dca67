using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace ObroTor
{
	/// <summary>
	/// The double-money gamble: the shares of the players and which of them answered; the player
	/// stakes the bet to double it, then sees whether it won.
	/// </summary>
	public class DoubleRewardPopup : BasePopup
	{
		private const int Slots = 4;
		private readonly Text[] amountTexts = new Text[Slots];
		private readonly GameObject[] answeredMarks = new GameObject[Slots];
		private Text resultText;
		private GameObject winImage;
		private GameObject loseImage;
		private Button doubleButton;
		private Button closeButton;
		private UnityAction<long> onClaimDone;
		private long bet;

		private void Awake()
		{
			for (int i = 0; i < Slots; i++)
			{
				amountTexts[i] = MiniDragonUtils.FindChildByName<Text>(gameObject, "Amount" + (i + 1));
				answeredMarks[i] = MiniDragonUtils.FindChildByName<Image>(gameObject, "Answered" + (i + 1)).gameObject;
			}
			resultText = MiniDragonUtils.FindChildByName<Text>(gameObject, "TxtResult");
			winImage = MiniDragonUtils.FindChildByName<Image>(gameObject, "ImgWin").gameObject;
			loseImage = MiniDragonUtils.FindChildByName<Image>(gameObject, "ImgLose").gameObject;
			doubleButton = MiniDragonUtils.FindChildByName<Button>(gameObject, "BtnDouble");
			doubleButton.onClick.AddListener(OnClickDouble);
			closeButton = MiniDragonUtils.FindChildByName<Button>(gameObject, "btn_Close");
			closeButton.onClick.AddListener(() => Singleton<UIManager>.Instance.PopupPanel.HideDoubleRewardPopup());
		}

		/// <summary>
		/// listGems are the shares, winTypes whether each player has answered; betAmount is the
		/// stake, the sum of the shares when it is 0.
		/// </summary>
		public void Show(long[] listGems, bool[] winTypes, UnityAction<long> OnClaimDone, int betAmount = 0)
		{
			OnShow();
			onClaimDone = OnClaimDone;
			bet = betAmount;
			for (int i = 0; i < Slots; i++)
			{
				bool used = i < listGems.Length;
				amountTexts[i].text = used ? AppUtils.formatMoney4(listGems[i]) : string.Empty;
				answeredMarks[i].SetActive(used && i < winTypes.Length && winTypes[i]);
				if (betAmount == 0 && used) bet += listGems[i];
			}
			resultText.text = string.Empty;
			winImage.SetActive(false);
			loseImage.SetActive(false);
			doubleButton.interactable = true;
		}

		public void ChangeStateWin(long money)
		{
			doubleButton.interactable = false;
			winImage.SetActive(true);
			loseImage.SetActive(false);
			resultText.text = AppUtils.formatMoney4(money * 2);
		}

		public void ChangeStateLose()
		{
			doubleButton.interactable = false;
			winImage.SetActive(false);
			loseImage.SetActive(true);
			resultText.text = AppUtils.formatMoney4(0);
		}

		private void OnClickDouble()
		{
			doubleButton.interactable = false;
			if (onClaimDone != null) onClaimDone(bet);
		}
	}
}
