/*
 * Popup states NONE, SELECT_REWARD, WIN, LOSE, valued 0 to 3.
 */
namespace ObroTor
{
	public enum STATE_DOUBLE_POPUP
	{
		NONE,
		SELECT_REWARD,
		WIN,
		LOSE
	}
}
