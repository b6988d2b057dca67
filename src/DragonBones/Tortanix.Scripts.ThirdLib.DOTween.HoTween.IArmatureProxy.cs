namespace DragonBones
{
	/// <summary>
	/// - The armature proxy interface, the affirmation armature instance should implement the interface.
	/// </summary>
	/// <version>DragonBones 4.5</version>
	/// <language>en_US</language>
	public interface IArmatureProxy : IEventDispatcher<EventObject>
	{
		/// <private/>
		void _onClear();
		/// <summary>
		/// - Dispose the instance and the Armature instance. (The Armature instance will return to the object pool)
		/// </summary>
		/// <example>
		/// <code>
		/// removeChild(armatureDisplay);
		/// ((<see cref="UnityArmatureComponent"/>)armatureDisplay).unityDispose();
		/// </code>
		/// </example>
		/// <version>DragonBones 4.5</version>
		/// <language>en_US</language>
		void Dispose(bool disposeProxy);
		/// <summary>
		/// - The armature.
		/// </summary>
		/// <version>DragonBones 3.0</version>
		/// <language>en_US</language>
		Armature armature { get; }
		/// <summary>
		/// - The animation.
		/// </summary>
		/// <see cref="DragonBones.Animation"/>
		/// <version>DragonBones 4.5</version>
		/// <language>en_US</language>
		Animation animation { get; }
	}
}
