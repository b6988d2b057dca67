namespace DragonBones
{
	/// <summary>
	/// - The display type defines the renderable object type of the slot display.
	/// </summary>
	/// <version>DragonBones 3.0</version>
	/// <language>en_US</language>
	public enum DisplayType
	{
		/// <summary>
		/// - The display is an empty display.
		/// </summary>
		/// <version>DragonBones 5.6</version>
		/// <language>en_US</language>
		None = -1,
		/// <summary>
		/// - The display is a image display.
		/// </summary>
		/// <version>DragonBones 3.0</version>
		/// <language>en_US</language>
		Image = 0,
		/// <summary>
		/// - The display is a armature display.
		/// </summary>
		/// <version>DragonBones 3.0</version>
		/// <language>en_US</language>
		Armature = 1,
		/// <summary>
		/// - The display is a mesh display.
		/// </summary>
		/// <version>DragonBones 3.0</version>
		/// <language>en_US</language>
		Mesh = 2,
		/// <summary>
		/// - The display is a bounding box display.
		/// </summary>
		/// <version>DragonBones 5.0</version>
		/// <language>en_US</language>
		BoundingBox = 3
	}
}
