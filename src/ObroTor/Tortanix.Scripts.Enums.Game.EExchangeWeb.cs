/*
 * Web exchange results; SUCCESS is zero, so a default value reads as success.
 */
namespace ObroTor
{
	public enum EXCHANGE_WEB
	{
		SUCCESS,
		NO_CONNECT_TO_SERVER,
		FAIL_IN_GAME,
		FAIL_MIN_EXCHANGE
	}
}
