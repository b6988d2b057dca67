/*
 * Shop states with explicit values 0 to 3; NONE is the default.
 */
namespace ObroTor
{
	public enum SHOP_STATE
	{
		NONE = 0,
		CHANGE_GEM = 1,
		CHANGE_RIK = 2,
		VIEWER = 3
	}
}
