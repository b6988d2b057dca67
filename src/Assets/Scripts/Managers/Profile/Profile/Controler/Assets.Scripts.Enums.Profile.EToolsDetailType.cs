/*
 * Friend code list filters; All is zero, so an unset value means All.
 */
namespace Assets.Scripts.Managers.Profile.Profile.Controler
{
	public enum EFriendCodeDetailType
	{
		All,
		NotUse,
		Used
	}
}
