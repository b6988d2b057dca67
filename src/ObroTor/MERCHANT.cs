/*
 * Merchant ids 1 to 10; default value 0 matches no member.
 */
namespace ObroTor
{
	public enum MERCHANT
	{
		TIP = 1,
		ZDO = 2,
		VTC = 3,
		MOBILE = 4,
		ONLINE = 5,
		INTERCOM = 6,
		W88 = 7,
		ZON = 8,
		TORDARIX = 9,
		FENSAREN = 10
	}
}
