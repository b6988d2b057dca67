/*
 * Walks a value recursively, writing into one string builder that Serialize returns at the end.
 * SerializeValue tests types in a fixed order, and that order matters: strings and dictionaries
 * are both enumerable, so they must be matched before the general list case, or they would come
 * out as arrays of characters or entries.
 */
using System.Collections;
using System.Globalization;

namespace MiniJSON
{
	public static partial class Json
	{
		/// <summary>
		/// Writes dictionaries, lists, strings, numbers, booleans and null as JSON text. Any other
		/// value is written as its string.
		/// </summary>
		private sealed partial class Serializer
		{
			public static string Serialize(object obj)
			{
				var serializer = new Serializer();
				serializer.SerializeValue(obj);
				return serializer.builder.ToString();
			}

			private void SerializeValue(object value)
			{
				if (value == null)
				{
					builder.Append("null");
				}
				else if (value is string s)
				{
					SerializeString(s);
				}
				else if (value is bool b)
				{
					builder.Append(b ? "true" : "false");
				}
				else if (value is IDictionary dict)
				{
					builder.Append('{');
					bool first = true;
					foreach (DictionaryEntry e in dict)
					{
						if (!first)
						{
							builder.Append(',');
						}
						// Keys are written through ToString, so an integer key 1 becomes the
						// string "1".
						SerializeString(e.Key.ToString());
						builder.Append(':');
						SerializeValue(e.Value);
						first = false;
					}
					builder.Append('}');
				}
				else if (value is IEnumerable list)
				{
					// Reached only by enumerables other than strings and dictionaries, which are
					// matched above.
					builder.Append('[');
					bool first = true;
					foreach (object item in list)
					{
						if (!first)
						{
							builder.Append(',');
						}
						SerializeValue(item);
						first = false;
					}
					builder.Append(']');
				}
				else if (value is char c)
				{
					SerializeString(c.ToString());
				}
				else if (value is float f)
				{
					// "R" with the invariant culture writes a value that reads back the same, with
					// '.' as the decimal mark on any device locale.
					builder.Append(f.ToString("R", CultureInfo.InvariantCulture));
				}
				else if (value is double d)
				{
					builder.Append(d.ToString("R", CultureInfo.InvariantCulture));
				}
				else if (value is System.IConvertible conv && value.GetType().IsPrimitive || value is decimal)
				{
					// Integers, bytes and decimals are written as invariant digits without quotes.
					builder.Append(System.Convert.ToString(value, CultureInfo.InvariantCulture));
				}
				else
				{
					// Any other object is written as its ToString text in quotes, not as a JSON
					// object.
					SerializeString(value.ToString());
				}
			}

			private void SerializeString(string s)
			{
				builder.Append('"');
				foreach (char c in s)
				{
					switch (c)
					{
					case '"': builder.Append("\\\""); break;
					case '\\': builder.Append("\\\\"); break;
					case '\b': builder.Append("\\b"); break;
					case '\f': builder.Append("\\f"); break;
					case '\n': builder.Append("\\n"); break;
					case '\r': builder.Append("\\r"); break;
					case '\t': builder.Append("\\t"); break;
					default:
						if (c < ' ')
						{
							builder.Append("\\u").Append(((int)c).ToString("x4"));
						}
						else
						{
							builder.Append(c);
						}
						break;
					}
				}
				builder.Append('"');
			}
		}
	}
}
