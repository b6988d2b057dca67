/// <summary>
/// An enumerator over a key sequence: the current value, and its release.
/// </summary>
internal interface ak<T> : ah
{
	new T __n5def8a6744dfcb95cf25e71b();

	void __n5fab2e6168b0cbfca5ab1151();
}
