namespace DragonBones
{
	/// <summary>
	/// - The blend mode.
	/// This blend mode's standard reread from: <see href="https://en.wikipedia.org/wiki/Blend_modes">https://en.wikipedia.org/wiki/Blend_modes</see>
	/// </summary>
	/// <version>DragonBones 5.6</version>
	/// <language>en_US</language>
	public enum BlendMode
	{
		/// <summary>
		/// None is -1, so default(BlendMode) is Normal.
		/// </summary>
		None = -1,
		/// <summary>
		/// - Mode 'normal'.
		/// </summary>
		/// <version>DragonBones 5.6</version>
		/// <language>en_US</language>
		Normal = 0,
		/// <summary>
		/// - Mode 'add'.
		/// </summary>
		/// <version>DragonBones 5.6</version>
		/// <language>en_US</language>
		Add = 1,
		/// <summary>
		/// - Mode 'alpha'.
		/// Platform Compatibility: Egret | Laya
		/// </summary>
		/// <version>DragonBones 5.6</version>
		/// <language>en_US</language>
		Alpha = 2,
		/// <summary>
		/// - Mode 'darken'.
		/// Platform Compatibility: Egret | Laya
		/// </summary>
		/// <version>DragonBones 5.6</version>
		/// <language>en_US</language>
		Darken = 3,
		/// <summary>
		/// - Mode 'difference'.
		/// Platform Compatibility: Egret | Laya
		/// </summary>
		/// <version>DragonBones 5.6</version>
		/// <language>en_US</language>
		Difference = 4,
		/// <summary>
		/// - Mode 'erase'.
		/// Platform Compatibility: Egret | Laya
		/// </summary>
		/// <version>DragonBones 5.6</version>
		/// <language>en_US</language>
		Erase = 5,
		/// <summary>
		/// - Mode 'hardlight'.
		/// Platform Compatibility: Egret | Laya
		/// </summary>
		/// <version>DragonBones 5.6</version>
		/// <language>en_US</language>
		HardLight = 6,
		/// <summary>
		/// - Mode 'invert'.
		/// Platform Compatibility: Egret | Laya
		/// </summary>
		/// <version>DragonBones 5.6</version>
		/// <language>en_US</language>
		Invert = 7,
		/// <summary>
		/// - Mode 'layer'.
		/// Platform Compatibility: Egret | Laya
		/// </summary>
		/// <version>DragonBones 5.6</version>
		/// <language>en_US</language>
		Layer = 8,
		/// <summary>
		/// - Mode 'lighten'.
		/// Platform Compatibility: Egret | Laya
		/// </summary>
		/// <version>DragonBones 5.6</version>
		/// <language>en_US</language>
		Lighten = 9,
		/// <summary>
		/// - Mode 'multiply'.
		/// Platform Compatibility: Egret | Laya
		/// </summary>
		/// <version>DragonBones 5.6</version>
		/// <language>en_US</language>
		Multiply = 10,
		/// <summary>
		/// - Mode 'overlay'.
		/// Platform Compatibility: Egret | Laya
		/// </summary>
		/// <version>DragonBones 5.6</version>
		/// <language>en_US</language>
		Overlay = 11,
		/// <summary>
		/// - Mode 'screen'.
		/// Platform Compatibility: Egret | Laya
		/// </summary>
		/// <version>DragonBones 5.6</version>
		/// <language>en_US</language>
		Screen = 12,
		/// <summary>
		/// - Mode 'subtract'.
		/// Platform Compatibility: Egret | Laya
		/// </summary>
		/// <version>DragonBones 5.6</version>
		/// <language>en_US</language>
		Subtract = 13,
	}
}
