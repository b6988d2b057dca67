/*
 * Server targets 1–3; default value 0 matches no member.
 */
namespace ObroTor
{
	public enum SERVER_CONNECT
	{
		TEST					= 1,
		ALPHA					= 2,
		REAL					= 3
	}
}
