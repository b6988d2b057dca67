namespace DragonBones
{
	/// <summary>
	/// - The armature type defines the behavior of armatures in the animation system.
	/// </summary>
	/// <version>DragonBones 5.0</version>
	/// <language>en_US</language>
	public enum ArmatureType
	{
		/// <summary>
		/// None is -1, so default(ArmatureType) is Armature.
		/// </summary>
		None = -1,
		/// <summary>
		/// - An Armature instance can play animations, contains bones and slots.
		/// </summary>
		/// <version>DragonBones 5.0</version>
		/// <language>en_US</language>
		Armature = 0,
		/// <summary>
		/// - Movie clips only play animations, do not contain bones and slots.
		/// </summary>
		/// <version>DragonBones 5.0</version>
		/// <language>en_US</language>
		MovieClip = 1,
		/// <summary>
		/// - The animation system has a default stage armature, useful for managing all armatures and animations.
		/// </summary>
		/// <version>DragonBones 5.0</version>
		/// <language>en_US</language>
		Stage = 2
	}
}
