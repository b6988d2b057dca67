/*
 * Chat message kinds; NONE is zero, the default for unset values.
 */
namespace ObroTor
{
	public enum CHAT_TYPE
	{
		NONE,
		USER_CHAT,
		SERVER_NOTIFY
	}
}
