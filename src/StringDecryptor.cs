/*
 * Returns program strings by integer id, reading them from an embedded assembly resource and
 * caching each result. Decrypt(int) locks the shared cache and, on a miss, calls the private
 * Decrypt. On first use, that method opens the resource, reads its header and derives a stream key
 * from staticKey; it then seeks to an offset computed from the id, unscrambles the entry and may
 * decompress it. The static constructor and the private Decrypt both inspect the call stack and
 * fold the result into staticKey and integrity, which affect the key and the returned text.
 */
using System;
using System.IO;
using System.Text;
using System.Reflection;
using System.Diagnostics;
using System.Threading;
using System.Runtime.CompilerServices;

internal static class StringDecryptor
{
	/// <summary>
	/// Flags set by the static constructor from the calling type; Decrypt later tests only the
	/// Trusted bit.
	/// </summary>
	[Flags]
	private enum CallerKind
	{
		Untrusted = 1,
		Reflection = 4,
		Trusted = 16
	}

	/// <summary>
	/// Open-addressing hash table from id to string with linear probing. Its size is a power of
	/// two, so id &amp; (size - 1) picks the start slot, and a null Value marks an empty slot.
	/// </summary>
	internal sealed class StringCache
	{
		internal struct Entry
		{
			public int Id;

			public string Value;
		}

		private Entry[] entries;

		private int count;

		public StringCache()
		{
			entries = new Entry[16];
		}

		public StringCache(int capacity)
		{
			// Size is the smallest power of two, at least 16, that is not below twice capacity:
			// capacity 5 gives 16 and capacity 20 gives 64. If doubling overflows, size falls back
			// to 16.
			int size = 16;
			capacity <<= 1;
			while (size < capacity)
			{
				size <<= 1;
				if (size <= 0)
				{
					size = 16;
					break;
				}
			}
			entries = new Entry[size];
		}

		public int Count()
		{
			return count;
		}

		private void Grow()
		{
			// Doubles the table and reinserts every non-empty entry by probing from its new start
			// slot; if doubling overflows, the table stays as it is.
			Entry[] oldEntries = entries;
			int oldSize = oldEntries.Length;
			int newSize = oldSize * 2;
			if (newSize <= 0)
			{
				return;
			}
			Entry[] newEntries = new Entry[newSize];
			int newCount = 0;
			for (int i = 0; i < oldSize; i++)
			{
				string value = oldEntries[i].Value;
				if (value == null)
				{
					continue;
				}
				int id = oldEntries[i].Id;
				int slot = id & newSize - 1;
				while (true)
				{
					if (newEntries[slot].Value == null)
					{
						newEntries[slot].Value = value;
						newEntries[slot].Id = id;
						newCount++;
						break;
					}
					slot++;
					if (slot >= newSize)
					{
						slot = 0;
					}
				}
			}
			entries = newEntries;
			count = newCount;
		}

		public string Get(int id)
		{
			// Probes from the start slot until the id matches or an empty slot ends the search,
			// giving null for an absent id.
			Entry[] table = entries;
			int size = table.Length;
			int slot = id & size - 1;
			string result = null;
			while (true)
			{
				if (table[slot].Id == id)
				{
					result = table[slot].Value;
					break;
				}
				if (table[slot].Value == null)
				{
					break;
				}
				slot++;
				if (slot >= size)
				{
					slot = 0;
				}
			}
			return result;
		}

		public void Set(int id, string value)
		{
			// An existing id gets its value replaced without changing count. A new id takes the
			// first empty slot, and the table grows once count exceeds half its size, which keeps
			// empty slots for probing to stop on.
			Entry[] table = entries;
			int size = table.Length;
			int limit = size >> 1;
			int slot = id & size - 1;
			while (true)
			{
				int slotId = table[slot].Id;
				bool isEmpty = table[slot].Value == null;
				if (slotId == id || isEmpty)
				{
					table[slot].Value = value;
					if (!isEmpty)
					{
						break;
					}
					table[slot].Id = id;
					count++;
					if (count > limit)
					{
						Grow();
					}
					break;
				}
				slot++;
				if (slot >= size)
				{
					slot = 0;
				}
			}
		}
	}

	/// <summary>
	/// Reads little-endian integers and byte blocks from the resource stream; ReadInt16 and
	/// ReadInt32 throw EndOfStreamException if the stream ends early.
	/// </summary>
	private sealed class DataReader
	{
		private Stream stream;

		private byte[] buffer;

		public DataReader(Stream source)
		{
			stream = source;
			buffer = new byte[4];
		}

		public Stream GetStream()
		{
			return stream;
		}

		public short ReadInt16()
		{
			Fill(2);
			return (short)(buffer[0] | (buffer[1] << 8));
		}

		public int ReadInt32()
		{
			Fill(4);
			return buffer[0] | (buffer[1] << 8) | (buffer[2] << 16) | (buffer[3] << 24);
		}

		private void ThrowEndOfStream()
		{
			throw new EndOfStreamException();
		}

		private void Fill(int length)
		{
			int total = 0;
			int read = 0;
			if (length == 1)
			{
				read = stream.ReadByte();
				if (read == -1)
				{
					ThrowEndOfStream();
				}
				buffer[0] = (byte)read;
				return;
			}
			// Loops because Stream.Read may return fewer bytes than asked; a return of 0 means end
			// of stream.
			do
			{
				read = stream.Read(buffer, total, length - total);
				if (read == 0)
				{
					ThrowEndOfStream();
				}
				total += read;
			}
			while (total < length);
		}

		public void Close()
		{
			Stream source = stream;
			stream = null;
			if (source != null)
			{
				source.Close();
			}
			buffer = null;
		}

		public byte[] ReadBytes(int length)
		{
			// Unlike Fill, an early end does not throw: the result is trimmed to the bytes
			// actually read.
			if (length < 0)
			{
				throw new ArgumentOutOfRangeException();
			}
			byte[] result = new byte[length];
			int total = 0;
			do
			{
				int read = stream.Read(result, total, length);
				if (read == 0)
				{
					break;
				}
				total += read;
				length -= read;
			}
			while (length > 0);
			if (total != result.Length)
			{
				byte[] trimmed = new byte[total];
				Buffer.BlockCopy(result, 0, trimmed, 0, total);
				result = trimmed;
			}
			return result;
		}
	}

	private static int streamKey;

	private static StringCache cache;

	private static byte[] sharedKey;

	private static int integrity;

	private static byte[] publicKeyToken;

	private static CallerKind callerKind;

	private static DataReader reader;

	private static short keyLength;

	private static int staticKey;

	[MethodImpl(MethodImplOptions.NoInlining)]
	static StringDecryptor()
	{
		// Takes the stack frame two levels up, or one level up if that is missing, and classifies
		// its declaring type. RuntimeMethodHandle sets Reflection; a null type sets Trusted or
		// Untrusted by IsTrustedCaller; any other type sets Trusted. Each branch mixes a different
		// value into key before it is added to staticKey.
		int seed = 1723878066;
		int seed2 = 623734340 - seed;
		cache = new StringCache(-623731000 + seed + seed2);
		int depth = 2;
		StackTrace stackTrace = new StackTrace();
		int frameIndex = depth;
		StackFrame frame = stackTrace.GetFrame(depth);
		depth -= 2;
		if (frame == null)
		{
			stackTrace = new StackTrace();
			frameIndex = 1;
			frame = stackTrace.GetFrame(frameIndex);
		}
		int key = -(1305478039 - seed - seed2) ^ (~((-328714538 + seed) ^ seed2) - 1);
		MethodBase methodBase = ((frame != null) ? frame.GetMethod() : null);
		if (frame != null)
		{
			key ^= 2 - ((1209571010 ^ seed) + seed2);
		}
		Type type = ((methodBase != null) ? methodBase.DeclaringType : null);
		if (type == typeof(RuntimeMethodHandle))
		{
			callerKind |= CallerKind.Reflection;
			key ^= ((seed + 1470944771) ^ seed2) + depth;
		}
		else if (type == null)
		{
			if (IsTrustedCaller(stackTrace, frameIndex))
			{
				callerKind |= CallerKind.Trusted;
				key ^= 1 - (623710305 - seed - seed2) - depth;
			}
			else
			{
				key ^= ~(-623771389 + seed + seed2) - 2;
				callerKind |= CallerKind.Untrusted;
			}
		}
		else
		{
			callerKind = CallerKind.Trusted | callerKind;
			key ^= -(659737402 ^ seed ^ seed2) - 2 - depth;
		}
		staticKey = key + staticKey;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static string Decrypt(int id)
	{
		StringCache lockObject = cache;
		// The whole lookup and decode runs under this lock, so the static reader, its stream
		// position and the key fields are used by one thread at a time.
		Monitor.Enter(lockObject);
		try
		{
			string text = cache.Get(id);
			if (text != null)
			{
				return text;
			}
			return Decrypt(id, true);
		}
		finally
		{
			Monitor.Exit(lockObject);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private static string Decrypt(int id, bool cacheResult)
	{
		int seed = -187991805;
		int seed2 = 269982786 - seed;
		int key;
		string text;
		while (true)
		{
			// reader is null on the first call and again after the cache reaches its release
			// count. This branch opens the resource and derives streamKey; other calls reuse
			// streamKey.
			if (reader == null)
			{
				Assembly executingAssembly = Assembly.GetExecutingAssembly();
				integrity |= (268899904 ^ seed) + seed2;
				StringBuilder resourceName = new StringBuilder();
				int pair = seed + 1183107655 - seed2;
				resourceName.Append((char)(pair >> 16)).Append((char)pair);
				pair = (806648893 - seed) ^ seed2;
				resourceName.Append((char)pair).Append((char)(pair >> 16));
				pair = 267355070 + seed + seed2;
				resourceName.Append((char)(pair >> 16)).Append((char)pair);
				pair = seed ^ -812680650 ^ seed2;
				resourceName.Append((char)pair).Append((char)(pair >> 16));
				pair = 807320650 - seed - seed2;
				resourceName.Append((char)(pair >> 16)).Append((char)pair);
				pair = (1182632498 + seed) ^ seed2;
				resourceName.Append((char)pair).Append((char)(pair >> 16));
				pair = (-811845053 ^ seed) - seed2;
				resourceName.Append((char)pair).Append((char)(pair >> 16));
				Stream resourceStream = executingAssembly.GetManifestResourceStream(resourceName.ToString());
				// The build embeds no string resource: the id marker stands in for the text.
				if (resourceStream == null)
				{
					return "/*" + id + "*/";
				}
				// Repeats the static constructor's caller classification but records it in
				// integrity, which later decides whether the token pass, the single-byte decode
				// and the decoded text are used.
				int depth = 2;
				StackTrace stackTrace = new StackTrace();
				int frameIndex = depth;
				integrity ^= (seed + -269976316 + seed2) | depth;
				StackFrame frame = stackTrace.GetFrame(depth);
				depth -= 2;
				if (frame == null)
				{
					stackTrace = new StackTrace();
					frameIndex = 1;
					frame = stackTrace.GetFrame(frameIndex);
				}
				MethodBase methodBase = ((frame != null) ? frame.GetMethod() : null);
				integrity ^= depth + (seed ^ -276342084 ^ seed2);
				Type callerType = ((methodBase != null) ? methodBase.DeclaringType : null);
				if (frame == null)
				{
					integrity ^= 270202101 - seed - seed2;
				}
				bool suspicious = callerType == typeof(RuntimeMethodHandle);
				integrity ^= (seed + 645966492) ^ seed2;
				if (!suspicious)
				{
					suspicious = callerType == null;
					if (suspicious)
					{
						if (IsTrustedCaller(stackTrace, frameIndex))
						{
							suspicious = false;
						}
						else
						{
							integrity ^= (-276561199 ^ seed) - seed2;
						}
					}
				}
				if (suspicious == (stackTrace != null))
				{
					integrity = 32 ^ integrity;
				}
				integrity ^= (-645959894 - seed + seed2) | (depth + 1);
				reader = new DataReader(resourceStream);
				// A zero header means entries carry their own key, with keyLength giving its size,
				// or -1 when each entry stores its own length; a nonzero header is the length of
				// one key shared by all entries.
				short header = (short)(reader.ReadInt16() ^ (short)(-(645956800 + seed - seed2) - 4));
				if (header == 0)
				{
					keyLength = (short)(reader.ReadInt16() ^ (short)(1 - (276356518 ^ seed ^ seed2)));
				}
				else
				{
					sharedKey = reader.ReadBytes(header);
				}
				AssemblyName assemblyName = GetAssemblyName(executingAssembly);
				publicKeyToken = GetPublicKeyToken(assemblyName);
				// staticKey is consumed here and set to 0, then combined with the values the
				// enumerator yields to form streamKey.
				key = staticKey;
				key ^= 1044820924 - seed + seed2;
				staticKey = 0;
				key ^= 1142990568 + seed - seed2;
				key ^= seed ^ -355215722 ^ seed2;
				int mixed = key * (seed + 645971689 - seed2) % ((263645141 - seed) ^ seed2);
				int step = 645966513 + seed - seed2;
				ak<int> enumerator = ((ab<int>)new e.k(-645966398 - seed + seed2)
				{
					qa = mixed
				}).__nd6a8e08c82e5ac62e44404a1();
				try
				{
					while (((ah)enumerator).__n5def8a6744dfcb95cf25e71b())
					{
						int value = enumerator.__n5def8a6744dfcb95cf25e71b();
						mixed ^= value - step;
						step -= (mixed + 3) >> 8;
					}
				}
				finally
				{
					if (enumerator != null)
					{
						enumerator.__n5fab2e6168b0cbfca5ab1151();
					}
				}
				int derived = ((-1780927815 + seed) ^ seed2) ^ mixed;
				key ^= -(327893499 - seed - seed2) - 3;
				key += derived;
				streamKey = key;
				integrity = (integrity & (seed + -1547472 + seed2)) ^ ((269988542 - seed) ^ seed2);
				if ((callerKind & CallerKind.Trusted) == 0)
				{
					integrity = seed ^ -276303482 ^ seed2;
				}
			}
			else
			{
				key = streamKey;
			}
			// For this one integrity value, a short fixed string is returned instead of any
			// resource text.
			if (integrity == seed + -269938824 + seed2)
			{
				char[] marker = new char[3];
				marker[0] = (char)(269982874 - seed - seed2);
				marker[1] = '0';
				marker[2] = (char)(-269982698 + seed + seed2);
				return new string(marker);
			}
			// The entry offset is derived from both the id and the key, so the id alone does not
			// give the stream position.
			int position = id ^ ((838736387 - seed) ^ seed2) ^ key;
			position ^= (seed ^ -1300068934) - seed2;
			reader.GetStream().Position = position;
			byte[] entryKey;
			if (sharedKey != null)
			{
				entryKey = sharedKey;
			}
			else
			{
				short entryKeyLength = ((keyLength == -1) ? ((short)(reader.ReadInt16() ^ (-269991158 + seed + seed2) ^ position)) : keyLength);
				if (entryKeyLength == 0)
				{
					entryKey = null;
				}
				else
				{
					entryKey = reader.ReadBytes(entryKeyLength);
					// Each per-entry key byte is XORed with one byte of streamKey in turn: byte i
					// uses bits from (i & 3) * 8 upward, so bytes 0 to 3 use the lowest to highest
					// byte and byte 4 starts again.
					for (int i = 0; i != entryKey.Length; i++)
					{
						entryKey[i] ^= (byte)(streamKey >> ((i & 3) << 3));
					}
				}
			}
			int entry = reader.ReadInt32() ^ position ^ (2 - ((-529266383 - seed) ^ seed2)) ^ key;
			// A redirect entry holds four bytes naming another id; the loop continues with that id
			// unless it is already cached, so several ids can share one stored text.
			if (entry == -269982788 + seed + seed2)
			{
				byte[] target = reader.ReadBytes(4);
				int redirectMask = (523430195 - seed - seed2) ^ key;
				id = (target[2] | (target[3] << 16) | (target[0] << 8) | (target[1] << 24)) ^ -redirectMask;
				text = cache.Get(id);
				if (text != null)
				{
					return text;
				}
				continue;
			}
			// High bits of the entry word flag single-byte text, compression and skipping the
			// cache; the mask leaves the stored byte count.
			bool singleByteText = (entry & ((1182837308 + seed) ^ seed2)) != 0;
			bool compressed = (entry & (-1877500862 - seed - seed2)) != 0;
			bool skipCache = (entry & (803759038 + seed + seed2)) != 0;
			entry &= (seed ^ -544777667) - seed2;
			byte[] data = reader.ReadBytes(entry);
			byte keyByte = entryKey[1];
			int dataLength = data.Length;
			byte previous = (byte)((dataLength + 11) ^ (7 + keyByte));
			uint state = (entryKey[0] | ((uint)entryKey[2] << 8)) + ((uint)previous << 3);
			ushort noise = 0;
			// Each byte is XORed with keyByte, with the previous stored byte plus 3, and with one
			// noise byte. The state advances every second byte, so byte 0 uses the low byte of
			// state >> 16 and byte 1 uses its high byte.
			for (int i = 0; i < dataLength; i++)
			{
				if ((i & 1) == 0)
				{
					state = state * (uint)(seed + -269768773 + seed2) + (uint)(272513797 - seed - seed2);
					noise = (ushort)(state >> 16);
				}
				byte noiseByte = (byte)noise;
				noise >>= 8;
				byte current = data[i];
				data[i] = (byte)(current ^ keyByte ^ (3 + previous) ^ noiseByte);
				previous = current;
			}
			if ((publicKeyToken != null) != (integrity != -268374972 + seed + seed2))
			{
				// Each byte is XORed with a public key token byte rotated left by 3, cycling over
				// the 8-byte token; for example, 0x81 becomes 0x0C.
				for (int i = 0; i < entry; i++)
				{
					byte tokenByte = publicKeyToken[i & 7];
					tokenByte = (byte)((tokenByte << 3) | (tokenByte >> 5));
					data[i] = (byte)(data[i] ^ tokenByte);
				}
			}
			int check = integrity - 12;
			int textLength;
			byte[] plain;
			if (!compressed)
			{
				textLength = entry;
				plain = data;
			}
			else
			{
				// The first four bytes hold the decompressed length, with byte 2 lowest, then
				// bytes 3, 0 and 1; the compressed stream starts after them.
				textLength = data[2] | (data[0] << 16) | (data[3] << 8) | (data[1] << 24);
				plain = new byte[textLength];
				Decompress(data, 4, plain);
			}
			// Single-byte text widens each byte to one char; otherwise the bytes are read as
			// UTF-16 little-endian.
			if (singleByteText && check == 271590588 - seed - seed2)
			{
				char[] chars = new char[textLength];
				for (int i = 0; i < textLength; i++)
				{
					chars[i] = (char)plain[i];
				}
				text = new string(chars);
			}
			else
			{
				text = Encoding.Unicode.GetString(plain, 0, plain.Length);
			}
			check += (((645966397 + seed) ^ seed2) + (check & 3)) << 5;
			// When this integrity check fails, the text is replaced by a number built from id and
			// entry, formatted with a one-character format string.
			if (check != -644354466 - seed + seed2)
			{
				int fallback = (id + entry) ^ (646902964 + seed - seed2) ^ (check & ((seed ^ 276338893) + seed2));
				StringBuilder format = new StringBuilder();
				int formatChar = seed + 645966484 - seed2;
				format.Append((char)(byte)formatChar);
				text = fallback.ToString(format.ToString());
			}
			// Text is interned before caching. Reaching the set count closes the reader and drops
			// the key material, so a later miss reopens the resource.
			if (!skipCache & cacheResult)
			{
				text = string.Intern(text);
				cache.Set(id, text);
				if (cache.Count() == ((269985590 - seed) ^ seed2))
				{
					reader.Close();
					reader = null;
					sharedKey = null;
					publicKeyToken = null;
				}
			}
			return text;
		}
	}

	private static AssemblyName GetAssemblyName(Assembly assembly)
	{
		// GetName can throw for some assemblies; the fallback parses FullName instead.
		try
		{
			return assembly.GetName();
		}
		catch
		{
		}
		return new AssemblyName(assembly.FullName);
	}

	private static byte[] GetPublicKeyToken(AssemblyName assemblyName)
	{
		// An empty token becomes null, so callers test only for null.
		byte[] token = assemblyName.GetPublicKeyToken();
		if (token != null && token.Length == 0)
		{
			token = null;
		}
		return token;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private static bool IsTrustedCaller(StackTrace stackTrace, int frameIndex)
	{
		// Uses the frame just above frameIndex and returns true only when its declaring type's
		// assembly has an 8-byte public key token with fixed first and last bytes.
		StackFrame frame = stackTrace.GetFrame(frameIndex + 1);
		Assembly assembly = ((frame != null) ? frame.GetMethod()?.DeclaringType?.Assembly : null);
		if (assembly != null)
		{
			AssemblyName assemblyName = GetAssemblyName(assembly);
			byte[] token = GetPublicKeyToken(assemblyName);
			if (token != null && token.Length == 8 && token[0] == 183 && token[7] == 137)
			{
				return true;
			}
		}
		return false;
	}

	private static void Decompress(byte[] source, int offset, byte[] target)
	{
		// Expands a back-reference stream until target is full. A flag byte precedes each group of
		// eight tokens, read from bit 0 upward. A clear bit copies one literal byte. A set bit
		// reads two bytes: the top 6 bits plus 3 give the count and the low 10 bits give the
		// distance back. Example: 0x0C 0x05 copies 6 bytes starting 5 back, and because copying
		// runs forward, an overlap repeats the last 5 bytes.
		int written = 0;
		int flags = 0;
		// Starting at 128 makes the first shift reach 256, so a flag byte is read before the first
		// token.
		int bit = 128;
		int length = target.Length;
		while (written < length)
		{
			if ((bit <<= 1) == 256)
			{
				bit = 1;
				flags = source[offset++];
			}
			if ((flags & bit) != 0)
			{
				int count = (source[offset] >> 2) + 3;
				int distance = ((source[offset] << 8) | source[offset + 1]) & 0x3FF;
				offset += 2;
				int start = written - distance;
				// A distance reaching before the start ends decoding and leaves the rest of target
				// zero.
				if (start < 0)
				{
					return;
				}
				while (--count >= 0 && written < length)
				{
					target[written++] = target[start++];
				}
			}
			else
			{
				target[written++] = source[offset++];
			}
		}
	}
}
