// Stands in for the Unity engine: Debug, the log written to the console (stdout), and UnityException.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		/// A release build: the debug-only paths of the scripts stay off.
		public static bool isDebugBuild { get { return false; } }

		static void Write(string kind, object message) { Console.WriteLine(kind + (message == null ? "Null" : message.ToString())); }
		public static void Log(object message) { Write("", message); }
		public static void Log(object message, Object context) { Write("", message); }
		public static void LogWarning(object message) { Write("Warning: ", message); }
		public static void LogWarning(object message, Object context) { Write("Warning: ", message); }
		public static void LogError(object message) { Write("Error: ", message); }
		public static void LogError(object message, Object context) { Write("Error: ", message); }
		public static void LogException(Exception exception) { Write("Exception: ", exception); }
		public static void LogFormat(string format, params object[] args) { Write("", string.Format(format, args)); }
	}

	public class UnityException : Exception
	{
		public UnityException(string message) : base(message) { }
	}
}
