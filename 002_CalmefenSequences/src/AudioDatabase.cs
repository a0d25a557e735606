/*
 * Audio settings asset loaded lazily from Resources under the name "AudioDatabase". Lookups by
 * name go through a dictionary built only in InGameInit. Until InGameInit runs, GetAudioSetting
 * returns null for every name.
 */
using UnityEngine;
using System.Collections.Generic;
using Hello.Validation;

//-------------------------------------------------------
public class AudioDatabase : ValidatableScriptableObject 
{	
	//-------------------------------------------------------
	public AudioSetting[] audioSettings;
	
	private Dictionary<string, AudioSetting> audioDictionary;

	//-------------------------------------------------------
	private static AudioDatabase _instance;
	
  	//-------------------------------------------------------
	public static AudioDatabase Instance
	{
		get
		{
			if(_instance == null)
			{
				// Loaded once and cached. If the asset is absent, this stays null and the next
				// access tries again.
				_instance = Resources.Load("AudioDatabase", typeof(AudioDatabase)) as AudioDatabase;
			}
			return _instance;
		}
	}

	//-------------------------------------------------------
	public override void OnValidateObject(ValidationResultHandler pResultHandler)
	{	
	}
	
	//-------------------------------------------------------
	public void InGameInit()
	{
		// A fresh dictionary on each call, so calling it again rebuilds the lookup from the
		// current array.
		audioDictionary = new Dictionary<string, AudioSetting>();
		
		AddArrayToDictionary(audioSettings);
	}

	//-------------------------------------------------------
	public AudioSetting GetAudioSetting(string name)
	{
		// Returns null both for unknown names and before initialisation.
		if(audioDictionary != null && audioDictionary.ContainsKey(name))
		{
			return audioDictionary[name];
		}
		
		return null;
	}
	
	//-------------------------------------------------------
	private void AddArrayToDictionary(AudioSetting[] settings)
	{
		for(int aSettingI = 0; aSettingI < settings.Length; ++aSettingI)
		{
            // Null array entries are skipped silently.
            if(settings[aSettingI] != null)
            {
    			if(audioDictionary.ContainsKey(settings[aSettingI].name))
    			{
    				// A repeated name throws partway through. The entries before it remain in the
    				// dictionary.
    				throw new System.Exception(string.Format("Multiple name usage in AudioDatabase: \"{0}\"", settings[aSettingI].name));
    			}
                audioDictionary.Add(settings[aSettingI].name, settings[aSettingI]);
            }
		}
	}
}
