namespace DragonBones
{
	/// <summary>
	/// - Event listener callback.
	/// </summary>
	/// <version>DragonBones 4.5</version>
	/// <language>en_US</language>
	public delegate void ListenerDelegate<T>(string type, T eventObject);
	/// <summary>
	/// - Event interface.
	/// </summary>
	/// <version>DragonBones 4.5</version>
	/// <language>en_US</language>
	public interface IEventDispatcher<T>
	{
		/// <summary>
		/// - Checks whether the object has any listeners registered for a specific type of event.
		/// </summary>
		/// <version>DragonBones 4.5</version>
		/// <language>en_US</language>
		bool HasEventListener(string type);
		/// <summary>
		/// - Adds an event listener to an event dispatcher.
		/// </summary>
		/// <version>DragonBones 4.5</version>
		/// <language>en_US</language>
		void AddEventListener(string type, ListenerDelegate<T> listener);
		/// <summary>
		/// - Removes the event listener from the event dispatcher.
		/// </summary>
		/// <version>DragonBones 4.5</version>
		/// <language>en_US</language>
		void RemoveEventListener(string type, ListenerDelegate<T> listener);
		/// <summary>
		/// - Dispatches an event to all the event listeners in the event dispatcher.
		/// </summary>
		/// <version>DragonBones 4.5</version>
		/// <language>en_US</language>
		void DispatchEvent(string type, T eventObject);
	}
}
