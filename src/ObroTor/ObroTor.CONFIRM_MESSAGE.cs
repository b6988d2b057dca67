/*
 * Confirmation message kinds numbered 1 to 8; a zero value names no message.
 */
namespace ObroTor
{
	public enum CONFIRM_MESSAGE
	{
		ENOUGHT_MONEY_JOIN_BOARD = 1,
		NOT_ENOUGHT_TO_EXCHANGE_RIK,
		NOT_ENOUGHT_TO_EXCHANGE_GEM,
		EXCHANGE_MONEY_SUCCESSED,
		KICK_PLAYER,
		ROOM_LOGIC_ERROR,
		VIEWER_JOINBOARD_QUESTION,
		TRANSACTION_FAIL
	}
}
