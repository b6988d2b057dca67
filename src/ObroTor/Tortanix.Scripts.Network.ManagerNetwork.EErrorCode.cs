/*
 * Error codes where DONE is zero and NO_DATA is one.
 */
namespace ObroTor
{
	public enum EErrorCode
	{
		DONE,
		NO_DATA
	}
}
