namespace DragonBones
{
	/// <summary>
	/// - The animation fade out mode.
	/// </summary>
	/// <version>DragonBones 4.5</version>
	/// <language>en_US</language>
	public enum AnimationFadeOutMode
	{
		/// <summary>
		/// - Do not fade out any animation states.
		/// </summary>
		/// <version>DragonBones 4.5</version>
		/// <language>en_US</language>
		None = 0,
		/// <summary>
		/// - Fade out the animation states of the same layer.
		/// </summary>
		/// <version>DragonBones 4.5</version>
		/// <language>en_US</language>
		SameLayer = 1,
		/// <summary>
		/// - Fade out the animation states of the same group.
		/// </summary>
		/// <version>DragonBones 4.5</version>
		/// <language>en_US</language>
		SameGroup = 2,
		/// <summary>
		/// - Fade out the animation states of the same layer and group.
		/// </summary>
		/// <version>DragonBones 4.5</version>
		/// <language>en_US</language>
		SameLayerAndGroup = 3,
		/// <summary>
		/// - Fade out of all animation states.
		/// </summary>
		/// <version>DragonBones 4.5</version>
		/// <language>en_US</language>
		All = 4,
	}
}
