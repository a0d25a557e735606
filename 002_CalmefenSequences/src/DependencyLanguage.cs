/*
 * Builds the session's LanguageSettings on Load and reports loaded only once those settings are
 * loaded and Globalizer is ready.
 */
using Hello.Dependency;
using UnityEngine;

public class DependencyLanguage : IDependency {
	ApplicationSession _session;
	string languageOverride;
	
	public DependencyLanguage (ApplicationSession pSession, string pLanguageOverride) {
		_session = pSession;
		languageOverride = pLanguageOverride;
	}
	
	public void Load ()
	{
		_session.languageSettings = new LanguageSettings(languageOverride);
	}
	
	public void Update ()
	{
	}
	
	public bool isLoaded
	{
		get
		{
			return _session.languageSettings != null && _session.languageSettings.isLoaded && Globalizer.isReady;
		}
	}
}
