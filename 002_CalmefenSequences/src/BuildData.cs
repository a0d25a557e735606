using UnityEngine;

/// <summary>
/// Facts about this build, from Resources/BuildData.
/// </summary>
public class BuildData : ScriptableObject
{
	static BuildData _instance;

	public static BuildData Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = Resources.Load<BuildData>("BuildData");
			}
			return _instance;
		}
	}

	public string bundleVersion;
}
