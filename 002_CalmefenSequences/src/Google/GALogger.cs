using UnityEngine;

namespace Google
{
	/// <summary>
	/// Writes the analytics client's hits and requests to the console.
	/// </summary>
	internal class GALogger : IGALogger
	{
		public void log(string data)
		{
			Debug.Log("GA: " + data);
		}

		public void logStartRequest(string url)
		{
			Debug.Log("GA request: " + url);
		}

		public void logSuccessfulRequest(string url)
		{
			Debug.Log("GA request done: " + url);
		}

		public void logFailedRequest(string url, string error)
		{
			Debug.Log("GA request failed: " + url + " " + error);
		}
	}
}
