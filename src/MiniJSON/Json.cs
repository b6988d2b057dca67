/*
 * Public entry points of a JSON converter whose Parser reads from a StringReader over the input
 * and whose Serializer builds output in a StringBuilder. Deserialize returns null for null input
 * instead of parsing.
 */
using System.IO;
using System.Text;

namespace MiniJSON
{
	public static partial class Json
	{
		private sealed partial class Parser : System.IDisposable
		{
			private StringReader reader;

			private Parser(string jsonString)
			{
				reader = new StringReader(jsonString);
			}

			public void Dispose()
			{
				reader.Dispose();
				reader = null;
			}
		}

		private sealed partial class Serializer
		{
			private StringBuilder builder;

			private Serializer()
			{
				builder = new StringBuilder();
			}
		}

		public static object Deserialize(string json)
		{
			if (json == null)
			{
				return null;
			}
			return Parser.Parse(json);
		}

		public static string Serialize(object obj)
		{
			return Serializer.Serialize(obj);
		}
	}
}
