using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace ObroTor
{
	/// <summary>
	/// The texts of the merchants that do not use Lean localization, read once from the text asset
	/// "Texts/ObroTor" (a JSON object of texts by key). A key that the asset lacks gives back the key.
	/// </summary>
	public static class TextManager
	{
		private static Dictionary<string, string> texts;

		public static string GetText(string key)
		{
			if (texts == null)
			{
				TextAsset asset = LoadResource.Instance.Load<TextAsset>("Texts/ObroTor");
				texts = (asset == null ? null : JsonConvert.DeserializeObject<Dictionary<string, string>>(asset.text)) ?? new Dictionary<string, string>();
			}
			string text;
			return key != null && texts.TryGetValue(key, out text) ? text : key;
		}
	}
}
