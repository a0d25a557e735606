// Stands in for the gameplay recording plugin. No recording service is rebuilt: recording is not
// supported on this device, and stopping does nothing.
public static class Everyplay
{
	public static bool IsRecordingSupported()
	{
		return false;
	}

	public static void StopRecording()
	{
	}
}
