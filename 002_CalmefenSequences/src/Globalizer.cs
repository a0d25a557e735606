using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

/// <summary>
/// Phrases by key, read from Resources/Languages/&lt;language&gt; as a JSON object of key to
/// phrase. A key the loaded language lacks is taken from the default language, else shown as is.
/// </summary>
public static class Globalizer
{
	static Dictionary<string, string> _phrases = new Dictionary<string, string>();
	static Dictionary<string, string> _defaultPhrases = new Dictionary<string, string>();

	public static bool isReady { get; private set; }

	public static void SetDefaultLanguage(string pLanguage)
	{
		_defaultPhrases = ReadPhrases(pLanguage);
	}

	public static void LoadLanguage(string pLanguage)
	{
		_phrases = ReadPhrases(pLanguage);
		isReady = true;
	}

	public static string GetLocalizedPhrase(string pKey)
	{
		string phrase;
		if (_phrases.TryGetValue(pKey, out phrase) || _defaultPhrases.TryGetValue(pKey, out phrase))
		{
			return phrase;
		}
		return pKey;
	}

	static Dictionary<string, string> ReadPhrases(string pLanguage)
	{
		TextAsset asset = Resources.Load<TextAsset>("Languages/" + pLanguage);
		if (asset == null)
		{
			Debug.LogWarning("No phrases for language " + pLanguage);
			return new Dictionary<string, string>();
		}
		return JsonSerializer.Deserialize<Dictionary<string, string>>(asset.text);
	}
}
