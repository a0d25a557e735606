/// <summary>
/// Static entry point that forwards sound, music and generic audio commands to the one AudioHandler
/// registered through Setup. Every call is ignored until Setup runs and again after Dispose, and
/// the setting overloads also drop a null setting before forwarding. Calling Setup again replaces
/// the earlier handler.
/// </summary>
public static class AudioInterface
{
    static private AudioHandler _audioHandler;

    /// <summary>
    /// Set by Setup and cleared by Dispose; the forwarding methods test the stored handler, not
    /// this flag.
    /// </summary>
    public static bool HasBeenInitialized { get; private set; }

    public static void Setup(AudioHandler handler)
    {
        _audioHandler = handler;
        HasBeenInitialized = true;
    }

    public static void Dispose()
    {
        _audioHandler = null;
        HasBeenInitialized = false;
    }

    public static void PlaySound(AudioSetting setting)
    {
        if (_audioHandler != null && setting != null)
        {
            _audioHandler.PlaySound(setting);
        }
    }

    public static void PlaySound(string name)
    {
        if (_audioHandler != null)
        {
            _audioHandler.PlaySound(name);
        }
    }

    public static void PlaySound(string channel, string audioSettingName)
    {
        if (_audioHandler != null)
        {
            _audioHandler.PlaySound(channel, audioSettingName);
        }
    }

    public static void PlaySound(string channel, AudioSetting setting)
    {
        if (_audioHandler != null && setting != null)
        {
            _audioHandler.PlaySound(channel, setting);
        }
    }

    /// <summary>
    /// The definition array becomes the handler's argument array, so its first element must be the
    /// definition name.
    /// </summary>
    public static void PlayDefinedSound(string channel, params object[] definition)
    {
        if (_audioHandler != null)
        {
            _audioHandler.PlayDefinedSound(channel, definition);
        }
    }

    public static void GenericAction(params object[] args)
    {
        if (_audioHandler != null)
        {
            _audioHandler.GenericAction(args);
        }
    }

    public static void FadeOutChannel(string channel)
    {
        if (_audioHandler != null)
        {
            _audioHandler.FadeOutChannel(channel);
        }
    }
}
