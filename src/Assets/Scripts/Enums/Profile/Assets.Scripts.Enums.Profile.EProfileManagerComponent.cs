/*
 * Profile manager panels; None, at zero, is the value when unset.
 */
namespace Assets.Scripts.Enums.Profile
{
	public enum EProfileManagerComponent
	{
		None,
		MyProfilePanel,
		ChangeAvatarPanel,
		ChangePasswordPanel,
		GoogleOpenId
	}
}
