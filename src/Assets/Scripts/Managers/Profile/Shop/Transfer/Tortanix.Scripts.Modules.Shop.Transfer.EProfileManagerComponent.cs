/*
 * Transfer flow panels numbered 1 to 4; zero names no panel.
 */
namespace Assets.Scripts.Managers.Profile.Shop.Transfer
{
	public enum TransferComponent
	{
		RegulationPanel = 1,
		InputPanel,
		ConfirmPanel,
		SuccessPanel
	}
}
