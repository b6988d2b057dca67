/*
 * Constant keys of the chat box's texts, each string equal to its field's name, so a key can be
 * written through a field rather than typed out by hand.
 */
namespace ObroTor
{
	/// <summary>
	/// Keys of the chat box's texts.
	/// </summary>
	public static class LocalizationKeys
	{
		public const string MSG_Enter = "MSG_Enter";
		public const string MSG_WitchingHour = "MSG_WitchingHour";
		public const string MSG_UnbelievableJoy = "MSG_UnbelievableJoy";
		public const string MSG_VeryWild = "MSG_VeryWild";
		public const string MSG_AwesomeVerySmart = "MSG_AwesomeVerySmart";
		public const string MSG_BestOfLuck = "MSG_BestOfLuck";
		public const string MSG_Xito = "MSG_Xito";
		/// <summary>
		/// Four result keys follow, for kills of a big, jackpot, electric and double fish.
		/// </summary>
		public const string MSG_RESULT_KILL_BIG_FISH = "MSG_RESULT_KILL_BIG_FISH";
		public const string MSG_RESULT_KILL_JACKPOT_FISH = "MSG_RESULT_KILL_JACKPOT_FISH";
		public const string MSG_RESULT_KILL_ELECTRIC_FISH = "MSG_RESULT_KILL_ELECTRIC_FISH";
		public const string MSG_RESULT_KILL_DOUBLE_FISH = "MSG_RESULT_KILL_DOUBLE_FISH";
		public const string MSG_HAVE_WIN = "MSG_HAVE_WIN";
	}
}
