/// <summary>
/// Gameplay video recording, through the recording plugin.
/// </summary>
public class HelloEveryplay
{
	public static readonly HelloEveryplay Instance = new HelloEveryplay();

	public bool isRecordingSupported
	{
		get { return Everyplay.IsRecordingSupported(); }
	}

	public void StopRecording()
	{
		Everyplay.StopRecording();
	}
}
