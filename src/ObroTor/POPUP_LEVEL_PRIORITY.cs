/*
 * Popup priorities; NONE is 0, LEVEL_1 to LEVEL_5 are 1–5.
 */
namespace ObroTor
{
	public enum POPUP_LEVEL_PRIORITY
	{
		NONE,
		LEVEL_1,
		LEVEL_2,
		LEVEL_3,
		LEVEL_4,
		LEVEL_5
	}
}
