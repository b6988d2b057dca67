/*
 * Three item kinds valued 0 to 2; NONE is 0.
 */
namespace ObroTor
{
	public enum ITEM_TYPE
	{
		NONE,
		TARGET,
		FROZEN
	}
}
