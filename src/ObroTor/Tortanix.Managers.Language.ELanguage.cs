/*
 * Languages Vni and Eng; None, at zero, means no language is set.
 */
namespace ObroTor
{
	public enum ELanguage
	{
		None,
		Vni,
		Eng
	}
}
