// Stand-in for the game's fight engine: its network status codes (tkd.net2) and the log of its network library (fenvibex).
using System;

namespace tkd.net2
{
	public enum NetGameStatus { Failed, FailedHandshake, Startup_NetworkFailed }
}

namespace fenvibex
{
	public static class Log
	{
		internal static Action<string> info, warning, error;
		internal static Action<Exception> exception;

		public static void Init(Action<string> info, Action<string> warning, Action<string> error, Action<Exception> exception)
		{
			Log.info = info;
			Log.warning = warning;
			Log.error = error;
			Log.exception = exception;
		}
	}
}
