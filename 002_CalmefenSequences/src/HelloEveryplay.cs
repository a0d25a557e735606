/// <summary>
/// Gameplay video recording. The recording service is a device service not built here, so
/// recording is not supported and there is never a recording to stop.
/// </summary>
public class HelloEveryplay
{
	public static readonly HelloEveryplay Instance = new HelloEveryplay();

	public bool isRecordingSupported
	{
		get { return false; }
	}

	public void StopRecording()
	{
	}
}
