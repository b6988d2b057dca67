namespace ObroTor
{
	/// <summary>
	/// Text keys shared by the logic managers.
	/// </summary>
	public static class Static
	{
		public const string dataFromServerReconnect = "dataFromServerReconnect";
	}
}
