// Stands in for the Unity engine: Screen, SystemInfo and QualitySettings, as a device whose settings a caller may change.
using System;
using System.Runtime.InteropServices;

namespace UnityEngine
{
	public static class Screen
	{
		static Screen() { Engine.resetting += () => { width = 1280; height = 720; }; }

		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
	}

	public static class SystemInfo
	{
		public static string deviceModel { get; set; } = Environment.MachineName;
		public static string operatingSystem { get; set; } = RuntimeInformation.OSDescription;
	}

	public static class QualitySettings
	{
		public static int vSyncCount { get; set; } = 1;
	}
}
