/*
 * Parses by recursive descent over a character reader. ParseValue peeks one character to choose
 * between object, array, string, number and literal word, and objects and arrays call back into it
 * for each member. Every malformed case throws FormatException, which Parse turns into a null
 * result, as it does for any non-whitespace left after the first value.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace MiniJSON
{
	public static partial class Json
	{
		/// <summary>
		/// Reads JSON text into Dictionary&lt;string, object&gt;, List&lt;object&gt;, string, long,
		/// double, bool and null. Malformed text gives null.
		/// </summary>
		private sealed partial class Parser
		{
			public static object Parse(string jsonString)
			{
				using (var parser = new Parser(jsonString))
				{
					try
					{
						object value = parser.ParseValue();
						parser.SkipWhiteSpace();
						// Text such as "1 2" reads the number 1, then finds '2' still waiting, so
						// the whole text gives null.
						return parser.reader.Peek() == -1 ? value : null;
					}
					catch (System.FormatException)
					{
						return null;
					}
				}
			}

			private void SkipWhiteSpace()
			{
				while (reader.Peek() != -1 && char.IsWhiteSpace((char)reader.Peek()))
				{
					reader.Read();
				}
			}

			private char Next()
			{
				int c = reader.Read();
				// Unlike Peek, Next throws at the end of text, so any truncated input ends in
				// FormatException.
				if (c == -1)
				{
					throw new System.FormatException("unexpected end");
				}
				return (char)c;
			}

			private void Expect(char expected)
			{
				SkipWhiteSpace();
				if (Next() != expected)
				{
					throw new System.FormatException("expected " + expected);
				}
			}

			private object ParseValue()
			{
				SkipWhiteSpace();
				int c = reader.Peek();
				switch (c)
				{
				case '{':
					return ParseObject();
				case '[':
					return ParseArray();
				case '"':
					return ParseString();
				case -1:
					throw new System.FormatException("unexpected end");
				}
				// A leading '+' or '.' does not start a number here; it falls to ReadWord, which
				// reads an empty word and throws.
				if (c == '-' || char.IsDigit((char)c))
				{
					return ParseNumber();
				}
				string word = ReadWord();
				switch (word)
				{
				case "true":
					return true;
				case "false":
					return false;
				case "null":
					return null;
				}
				throw new System.FormatException("unexpected " + word);
			}

			private string ReadWord()
			{
				var word = new StringBuilder();
				// Only letters are read, and the switch is case-sensitive, so "True" or "nul"
				// throw.
				while (reader.Peek() != -1 && char.IsLetter((char)reader.Peek()))
				{
					word.Append(Next());
				}
				return word.ToString();
			}

			private Dictionary<string, object> ParseObject()
			{
				var table = new Dictionary<string, object>();
				Next();
				SkipWhiteSpace();
				if (reader.Peek() == '}')
				{
					Next();
					return table;
				}
				while (true)
				{
					SkipWhiteSpace();
					if (reader.Peek() != '"')
					{
						throw new System.FormatException("expected a name");
					}
					string name = ParseString();
					Expect(':');
					// A repeated name keeps its last value, because the indexer overwrites.
					table[name] = ParseValue();
					SkipWhiteSpace();
					// Text ending after a value, such as {"a":1, makes Next throw.
					char c = Next();
					if (c == '}')
					{
						return table;
					}
					if (c != ',')
					{
						throw new System.FormatException("expected , or }");
					}
				}
			}

			private List<object> ParseArray()
			{
				var array = new List<object>();
				Next();
				SkipWhiteSpace();
				if (reader.Peek() == ']')
				{
					Next();
					return array;
				}
				while (true)
				{
					array.Add(ParseValue());
					SkipWhiteSpace();
					char c = Next();
					if (c == ']')
					{
						return array;
					}
					if (c != ',')
					{
						throw new System.FormatException("expected , or ]");
					}
				}
			}

			private string ParseString()
			{
				var s = new StringBuilder();
				Next();
				while (true)
				{
					char c = Next();
					if (c == '"')
					{
						return s.ToString();
					}
					if (c != '\\')
					{
						s.Append(c);
						continue;
					}
					c = Next();
					switch (c)
					{
					case 'b': s.Append('\b'); break;
					case 'f': s.Append('\f'); break;
					case 'n': s.Append('\n'); break;
					case 'r': s.Append('\r'); break;
					case 't': s.Append('\t'); break;
					case 'u':
						var hex = new char[4];
						for (int i = 0; i < 4; i++)
						{
							hex[i] = Next();
						}
						s.Append((char)int.Parse(new string(hex), NumberStyles.HexNumber));
						break;
					// Any other escaped character, including a quote, a backslash and '/', is kept
					// as itself.
					default: s.Append(c); break;
					}
				}
			}

			private object ParseNumber()
			{
				var number = new StringBuilder();
				// Collects a loose run of number characters and leaves validation to the parsers
				// below, so "1-2" is read whole and then fails in double.Parse.
				while (reader.Peek() != -1 && "+-0123456789.eE".IndexOf((char)reader.Peek()) >= 0)
				{
					number.Append(Next());
				}
				string text = number.ToString();
				// "12" gives the long 12 and "1.5" gives a double; an integer too large for long,
				// such as twenty digits, fails TryParse and is returned as a double.
				if (text.IndexOfAny(new[] { '.', 'e', 'E' }) == -1 && long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out long whole))
				{
					return whole;
				}
				return double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
			}
		}
	}
}
