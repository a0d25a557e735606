/// <summary>
/// Holds the known language codes and tests whether a string is a real, supported language.
/// </summary>
public static class SupportedLanguages
{
	public const string Unknown = "NO_LANGUAGE";
	
	public const string English = "english";

	public static readonly string[] languages = new string[] {
		Unknown,
		English
	};

	public static bool IsLanguage(string pLanguage)
	{
		return !string.IsNullOrEmpty(pLanguage) && !pLanguage.Equals(Unknown);
	}
	
	public static bool IsSupported(string pLanguage)
	{
		// Unknown is in the array, but IsLanguage rejects it, so only English passes.
		return IsLanguage(pLanguage) && System.Array.Exists(languages, lang => lang.Equals(pLanguage));
	}
}
