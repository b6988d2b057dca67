/*
 * Game feature states: NONE at zero, then CLOSE, OPEN, COMING_SOON, DISALBE.
 */
namespace ObroTor
{
	public enum EGameFeatureClient
	{
		NONE,
		CLOSE,
		OPEN,
		COMING_SOON,
		DISALBE
	}
}
