/// <summary>
/// Device performance check which, as written, reports no device as low-end.
/// </summary>
public static class TkdPerformanceSettings
{
    public static bool GetIsLowEndDevice()
    {
        return false;
    }
}
