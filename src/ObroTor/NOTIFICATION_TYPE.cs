namespace ObroTor
{
	/// <summary>
	/// NONE is 0, so it is the default value.
	/// </summary>
	public enum NOTIFICATION_TYPE
	{
		NONE,
		BIG_FISH,
		TAKE_JACKPOT,
		ELECTRIC_FISH, //ca si, ca than
		DOUBLE_FISH
	}
}
