using UnityEngine;

public static class ImmersiveModeEnabler
{
	// View.SYSTEM_UI_FLAG_LAYOUT_STABLE | LAYOUT_HIDE_NAVIGATION | LAYOUT_FULLSCREEN | HIDE_NAVIGATION | FULLSCREEN | IMMERSIVE_STICKY
	const int IMMERSIVE_FLAGS = 0x100 | 0x200 | 0x400 | 0x2 | 0x4 | 0x1000;

	/// <summary>
	/// Asks the Android activity's view to hide the navigation and status bars until swiped in.
	/// </summary>
	public static void HideNavigationBar()
	{
		using (var unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			var unityActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity");
			var unityView = unityActivity.Get<AndroidJavaObject>("mUnityPlayer").Call<AndroidJavaObject>("getView");
			unityView.Call("setSystemUiVisibility", IMMERSIVE_FLAGS);
		}
	}
}
