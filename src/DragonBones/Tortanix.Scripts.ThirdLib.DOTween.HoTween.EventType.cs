namespace DragonBones
{
	/// <summary>
	/// - 事件类型。
	/// </summary>
	/// <version>DragonBones 5.0</version>
	public enum EventType
	{
		/// <summary>
		/// None is -1 and the named events start at 10, so the zero default is not a named member.
		/// </summary>
		None = -1,
		/// <summary>
		/// - 帧调用事件。
		/// </summary>
		/// <version>DragonBones 3.0</version>
		/// <language>en_US</language>
		Frame = 10,
		/// <summary>
		/// - 声音事件。
		/// </summary>
		/// <version>DragonBones 4.5</version>
		Sound = 11
	}
}
