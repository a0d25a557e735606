/// <summary>
/// Logging calls for plain messages and for a web request's start, success or failure.
/// </summary>
internal interface IGALogger
{
	void log(string data);

	void logStartRequest(string url);

	void logSuccessfulRequest(string url);

	void logFailedRequest(string url, string error);
}
