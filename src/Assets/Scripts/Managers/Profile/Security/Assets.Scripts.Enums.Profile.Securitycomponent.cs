/*
 * Security panels numbered from 1; a zero value matches none of them.
 */
namespace Assets.Scripts.Managers.Profile.Security
{
	public enum Securitycomponent
	{
		SafeVault = 1,
		LoginSecurity,
		LockGame
	}
}
