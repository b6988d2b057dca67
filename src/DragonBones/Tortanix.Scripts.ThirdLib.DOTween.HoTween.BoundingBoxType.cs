namespace DragonBones
{
	/// <summary>
	/// - The bounding box type.
	/// </summary>
	/// <version>DragonBones 5.0</version>
	/// <language>en_US</language>
	public enum BoundingBoxType
	{
		/// <summary>
		/// None is -1, so default(BoundingBoxType) is Rectangle.
		/// </summary>
		None = -1,
		/// <summary>
		/// - A rectangle bounding box.
		/// </summary>
		/// <version>DragonBones 5.0</version>
		/// <language>en_US</language>
		Rectangle = 0,
		/// <summary>
		/// - A ellipse bounding box.
		/// </summary>
		/// <version>DragonBones 5.0</version>
		/// <language>en_US</language>
		Ellipse = 1,
		/// <summary>
		/// - A polygon bounding box.
		/// </summary>
		/// <version>DragonBones 5.1</version>
		/// <language>en_US</language>
		Polygon = 2
	}
}
