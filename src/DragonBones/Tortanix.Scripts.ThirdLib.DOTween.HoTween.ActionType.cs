namespace DragonBones
{
	/// <summary>
	/// The action type data.
	/// </summary>
	/// <version>DragonBones 3.0</version>
	/// <language>en_US</language>
	public enum ActionType
	{
		/// <summary>
		/// None is -1, so the zero default is Play.
		/// </summary>
		None = -1,
		/// <summary>
		/// - Make armature or child armature play animation.
		/// </summary>
		/// <version>DragonBones 3.0</version>
		/// <language>en_US</language>
		Play = 0
	}
}
