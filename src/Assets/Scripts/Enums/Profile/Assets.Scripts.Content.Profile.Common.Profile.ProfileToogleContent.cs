/*
 * Profile toggle tabs, in the same order and values as ProfilePanelComponent.
 */
namespace Assets.Scripts.Enums.Profile
{
	public enum ProfileToogleContent
	{
		None,
		Infor,
		VipLevel,
		InviteCode,
		Achivement
	}
}
