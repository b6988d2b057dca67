/*
 * Message kinds: NONE 0, server logic 1, server API 2.
 */
namespace ObroTor
{
	public enum MESSAGE_TYPE
	{
		NONE,
		MESSAGE_SERVER_LOGIC,
		MESSAGE_SERVER_API
	}
}
