/*
 * Chooses the game language on construction, saves it in PlayerPrefs and loads it into Globalizer,
 * falling back to English.
 */
using UnityEngine;
using System;

public class LanguageSettings
{
	public const string CURRENT_LANGUAGE_KEY = "currentLanguage";
	public const string DEFAULT_LANGUAGE = SupportedLanguages.English;
	
	public bool isLoaded;
	
	public string CurrentLanguage 
	{
		get { return this.language; }
	}


	private string language = string.Empty;
	
	public LanguageSettings(string pLanguageOverride)
	{
		this.LoadLanguage(pLanguageOverride);
	}
	
	public void LoadLanguage(string pDefaultLanguage)
	{
		string language = pDefaultLanguage;
			
		// An explicit override wins even when it is not in the supported list. Otherwise the order
		// is saved preference, lowercased system language, then English; e.g. "french" is unlisted
		// and ends at English.
		if (!SupportedLanguages.IsLanguage(language)) {
			language = PlayerPrefs.GetString(CURRENT_LANGUAGE_KEY, null);
			
			if (string.IsNullOrEmpty(language) || !SupportedLanguages.IsSupported(language)) 
			{
				language = Application.systemLanguage.ToString().ToLower();
				
				Debug.Log(string.Format("System language: \"{0}\"", language));
				
				if (language.Equals(SupportedLanguages.Unknown) || !SupportedLanguages.IsSupported(language))
				{
					language = DEFAULT_LANGUAGE;
					Debug.Log(string.Format("Default language: \"{0}\"", language));
				}
			}
		}
	
		this.SetLanguage(language);
		
		Globalizer.SetDefaultLanguage(DEFAULT_LANGUAGE);
		Globalizer.LoadLanguage(this.language);
		
		this.isLoaded = true;
	}
	
	public void SetLanguage(string pLanguage)
	{
		this.language = pLanguage;
		// Every choice, the fallback included, is written back, so the next launch reads it as the
		// saved preference.
		PlayerPrefs.SetString(CURRENT_LANGUAGE_KEY, this.language);	
	}
}
