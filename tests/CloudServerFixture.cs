namespace Tests
{
	/// <summary>
	/// One in-process cloud server stand-in on 127.0.0.1:10100 (the game's Localhost mode) for the whole test run.
	/// Tests that use it belong to [Collection("cloud")].
	/// </summary>
	public static class CloudServerFixture
	{
		static readonly object Gate = new object();
		static CloudServer _server;

		public static CloudServer EnsureStarted()
		{
			lock (Gate) return _server ?? (_server = new CloudServer(10100).Start());
		}

		/// <summary>Stops it (every connection drops); the next EnsureStarted starts a fresh one.</summary>
		public static void Stop()
		{
			lock (Gate) { if (_server != null) _server.Stop(); _server = null; }
		}
	}
}
