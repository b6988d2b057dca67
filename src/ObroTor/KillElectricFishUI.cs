using UnityEngine;
using UnityEngine.UI;

namespace ObroTor
{
	/// <summary>
	/// The badge over a seat that shows what an electric fish paid; it hides after two seconds.
	/// </summary>
	public class KillElectricFishUI : MonoBehaviour
	{
		private const float ShowTime = 2f;

		public void ShowEffect(long value)
		{
			MiniDragonUtils.FindChildByName<Text>(gameObject, "TxtMoney").text = AppUtils.formatMoney4(value);
			CancelInvoke("Hide");
			Invoke("Hide", ShowTime);
		}

		private void Hide()
		{
			gameObject.SetActive(false);
		}
	}
}
