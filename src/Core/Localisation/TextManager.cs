using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace Core.Localisation
{
	/// <summary>
	/// Texts come from Resources/Text/en.json beside the build; a key with no text comes back as it is.
	/// </summary>
	public static class TextManager
	{
		private static Dictionary<string, string> s_texts;

		public static string Get(string key)
		{
			if (s_texts == null)
			{
				s_texts = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources/Text/en.json")));
			}
			string text;
			return s_texts.TryGetValue(key, out text) ? text : key;
		}
	}
}
