using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Does the engine's part for the Boot scene: creates its objects (Bootstrap, ApplicationRunner, AudioHandler, the TextStatus label, whose text it prints) and
/// runs the player loop for the frames or seconds given, e.g. `BootHost 600` or `BootHost 10s`.
/// Scenes are engine data and are not written, so every other scene the game loads stays empty.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		string length = args.Length > 0 ? args[0] : "300";
		SceneManager.sceneLoaded += (scene, mode) => Debug.Log("Scene " + scene.name + " loaded: engine data, not written here, so it holds no objects.");
		GameObject boot = new GameObject("Boot");
		boot.AddComponent<Bootstrap>();
		boot.AddComponent<ApplicationRunner>();
		new GameObject("AudioHandler").AddComponent<AudioHandler>();
		tk2dTextMesh status = new GameObject("TextStatus").AddComponent<tk2dTextMesh>();
		string shown = status.text;
		float seconds = length.EndsWith("s") ? float.Parse(length.TrimEnd('s'), CultureInfo.InvariantCulture) : float.MaxValue;
		int frames = length.EndsWith("s") ? int.MaxValue : int.Parse(length, CultureInfo.InvariantCulture);
		for (int frame = 0; frame < frames && Time.time < seconds; frame++)
		{
			Engine.RunFrames(1);
			if (status != null && status.text != shown)
				Debug.Log("TextStatus: " + (shown = status.text));
		}
		return 0;
	}
}
