/// <summary>
/// Holds the key-sequence type that StringDecryptor starts from a seed. Plainest compiling form:
/// the sequence that it yields is not recreated, so it yields no value.
/// </summary>
internal class e
{
	internal sealed class k : ab<int>, ak<int>
	{
		public int qa;

		public k(int state)
		{
		}

		public ak<int> __nd6a8e08c82e5ac62e44404a1()
		{
			return this;
		}

		bool ah.__n5def8a6744dfcb95cf25e71b()
		{
			return false;
		}

		public int __n5def8a6744dfcb95cf25e71b()
		{
			return qa;
		}

		public void __n5fab2e6168b0cbfca5ab1151()
		{
		}
	}
}
