/*
 * Names the profile panels that can be shown; None is zero.
 */
namespace Assets.Scripts.Enums.Profile
{
	public enum ProfilePanelComponent
	{
		None,
		InfoPanel,
		VipLevelPanel,
		InviteCodepanel,
		AchivementPanel
	}
}
