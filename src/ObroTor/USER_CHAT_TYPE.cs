namespace ObroTor
{
	/// <summary>
	/// Colour kinds of a chat line. Each _HIDE value is its base value plus 5, the colour used
	/// while the chat box is closed.
	/// </summary>
	public enum USER_CHAT_TYPE
	{
		PLAYER = 0,
		TAKE_JACKPOT = 1,
		KILLBIG = 2,
		OTHER = 3,
		CHANGE_NAME_POW = 4,
		PLAYER_HIDE = 5,
		TAKE_JACKPOT_HIDE = 6,
		KILLBIG_HIDE = 7,
		OTHER_HIDE = 8,
		CHANGE_NAME_POW_HIDE = 9,
		NONE = 10,
		JACKPOT = 11
	}
}
