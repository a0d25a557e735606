/*
 * Lazily loads the "ApplicationSetting" asset from Resources on first access to Instance and
 * caches it statically. It holds ad and key-count settings.
 */
using UnityEngine;


public class ApplicationSetting : ScriptableObject {
	static ApplicationSetting _instance;
	
	public static ApplicationSetting Instance {
		get {
			if (_instance == null) {
				_instance = Resources.Load<ApplicationSetting>("ApplicationSetting");
			}
	
			return _instance;
		}
	}

	public bool UseAmazonAds;
	public int startingKeys;
	public int tutorialGiftKeys;
	public int MaxKeys;
}
