/// <summary>
/// A source of a key sequence, as StringDecryptor reads it. Plainest compiling form: the
/// sequence itself is not recreated.
/// </summary>
internal interface ab<T>
{
	ak<T> __nd6a8e08c82e5ac62e44404a1();
}
