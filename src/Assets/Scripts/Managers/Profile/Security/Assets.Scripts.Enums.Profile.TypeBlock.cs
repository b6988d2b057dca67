/*
 * Block kinds Zon and Zeni, numbered from 1, leaving 0 unnamed.
 */
namespace Assets.Scripts.Managers.Profile.Security
{
	public enum TypeBlock
	{
		Zon = 1,
		Zeni
	}
}
