/// <summary>
/// Moves a key-sequence enumerator to its next value; false when there is none.
/// </summary>
internal interface ah
{
	bool __n5def8a6744dfcb95cf25e71b();
}
