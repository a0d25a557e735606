/// <summary>
/// Two text size settings: normal and large.
/// </summary>
public enum TextSize
{
	NORMAL,
	LARGE
}
