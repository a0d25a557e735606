/*
 * Central game audio dispatcher that turns sound names, channel names and loosely typed argument
 * lists into calls on the mixer's channels and buses. Sounds are looked up by name in the audio
 * database and played once on a mixer channel, while music goes through a single
 * AudioInstanceHandler that cross-fades between looping tracks. PlayDefinedSound and GenericAction
 * take an object array whose length first selects a group of commands and whose first element then
 * picks one, so a definition name sent with the wrong number of arguments is ignored. The last
 * music request is remembered so it can be restarted when the application resumes, and StopMusic
 * forgets it. Both setup paths register this instance with AudioInterface, which routes static
 * calls back here.
 */
using System;
using UnityEngine;

public class AudioHandler : MonoBehaviour
{
    /// <summary>
    /// Cross-fade duration used when ambience is started through the two-argument PlayAmbience
    /// definition.
    /// </summary>
    public const int VALUE_AMBIENCE_FADE = 2;
    /// <summary>
    /// Cross-fade duration used only by the one-argument PlayMenuMusic definition; the two-argument
    /// form starts menu music with no fade.
    /// </summary>
    public const int VALUE_MUSIC_MENU_FADE = 1;

    /// <summary>
    /// Definition names compared against args[0] by PlayDefinedSound and GenericAction; each is
    /// acted on only with the argument count its case expects.
    /// </summary>
    public const string DEFINITION_STOP_MUSIC = "StopMusic";
    public const string DEFINITION_PLAY_INTRO_MUSIC = "PlayIntroMusic";
    public const string DEFINITION_PLAY_MENU_MUSIC = "PlayMenuMusic";
    public const string DEFINITION_PLAY_AMBIENCE = "PlayAmbience";
    public const string DEFINITION_SET_VOICE = "SetVoice";
    public const string DEFINITION_PLAY_VOICE = "PlayVoice";
    public const string DEFINITION_SET_ARENA_AMBIENCE = "SetArenaAmbience";
    public const string DEFINITION_SET_AUDIO_EFFECTS = "SetAudioEffects";
    public const string DEFINITION_AMBIENCE_VOLUME = "SetAmbienceVolume";
    public const string DEFINITION_SET_AMBIENCE_TO_ARENA = "SetAmbienceToArena";
    public const string DEFINITION_SET_AMBIENCE_TO_TOURNAMENT = "SetAmbienceToTournament";
    public const string DEFINITION_RESET_CHANNEL = "ResetChannel";
    public const string DEFINITION_SET_CHANNEL_MUTE_VALUE = "SetChannelMuteValue";
    public const string DEFINITION_SET_BUS_MUTE_VALUE = "SetBusMuteValue";
    /// <summary>
    /// Sent as the second SetAudioEffects argument to route the effect and voice channels back to
    /// the plain SFX bus.
    /// </summary>
    public const string DEFINITION_NONE = "None";

    /// <summary>
    /// Mixer channel names resolved through audioMixer.GetChannel; GetChannel below maps the
    /// AudioChannels enum onto these.
    /// </summary>
    public const string CHANNEL_MUSIC = "Music";
    public const string CHANNEL_MENU_MUSIC = "MenuMusic";
    public const string CHANNEL_FX = "FX";
    public const string CHANNEL_VO = "VO";
    public const string CHANNEL_NARRATOR = "Narrator";
    public const string CHANNEL_GUI = "GUI";
    public const string CHANNEL_FX_SWING = "SwingFX";
    public const string CHANNEL_AMBIENCE = "Ambience";
    public const string CHANNEL_FOCUS_FX = "FocusFX";

    /// <summary>
    /// BUS_MUSIC has the same text as CHANNEL_MUSIC, but buses and channels are looked up through
    /// separate mixer calls.
    /// </summary>
    public const string BUS_MUSIC = "Music";
    public const string BUS_SFX = "SFX";

    /// <summary>
    /// Audio setting names looked up in the audio database.
    /// </summary>
    public const string GUI_GENERAL_BUTTON = "gui_Button";
    public const string GUI_CONFIRM = "gui_ButtonConfirm";
    public const string GUI_SWISH = "gui_Swish";
    public const string GUI_MATCH_END = "gui_MatchEnd";
    public const string GUI_ROUND_END = "gui_RoundEnd";
    public const string GUI_TOURNAMENT_LOCKED = "gui_TournamentLocked";
    public const string GUI_TOURNAMENT_PROGRESSION = "gui_TournamentProgression";
    public const string GUI_ROUND_END_COUNTDOWN = "gui_RoundEndCountdown";
    public const string GUI_ROUND_RESULT_FANFARE = "gui_RoundResultFanfare";
    public const string GUI_TUTORIAL_TRY_IT = "gui_TutorialTryIt";
    public const string GUI_TUTORIAL_GREAT = "gui_TutorialGreat";

    public const string FX_ATK_HIGH = "fx_AttackHitHigh";
    public const string FX_ATK_LOW = "fx_AttackHitLow";
    public const string FX_BLOCK = "fx_Block";
    public const string FX_SWING = "fx_Swing";
    public const string FX_FOCUS_CHARGE = "fx_FocusCharge";
    public const string FX_FOCUS_SWING = "fx_FocusSwing";
    public const string FX_FOCUS_ACTIVATE = "fx_FocusActivate";
    public const string FX_BLOCK_FAIL = "fx_BlockFail";
    public const string FX_BLOCK_SUCCESS = "fx_BlockSuccess";

    /// <summary>
    /// Returned by GetAmbienceSound for the arenas it maps.
    /// </summary>
    public const string AMBIENCE_IRAN_DAY = "amb_IranDay";
    public const string AMBIENCE_IRAN_NIGHT = "amb_IranNight";
    public const string AMBIENCE_MEXICO_DAY = "amb_MexicoDay";
    public const string AMBIENCE_MEXICO_NIGHT = "amb_MexicoNight";
    public const string AMBIENCE_KOREA_DAY = "amb_KoreaDay";
    public const string AMBIENCE_KOREA_NIGHT = "amb_KoreaNight";
    public const string AMBIENCE_DOJANG = "";

    /// <summary>
    /// Intro tracks chosen by GetIntroMusic; MUSIC_MENU is played by both menu music definitions.
    /// </summary>
    public const string MUSIC_KOREA_INTRO = "music_KoreaIntro";
    public const string MUSIC_IRAN_INTRO = "music_IranIntro";
    public const string MUSIC_MEXICO_INTRO = "music_MexicoIntro";
    public const string MUSIC_DOJANG_INTRO = "music_DojangIntro";
    public const string MUSIC_TANZANIA_INTRO = "music_TanzaniaIntro";
    public const string MUSIC_USA_INTRO = "music_USAIntro";
    public const string MUSIC_SHANGHAI_INTRO = "music_ShanghaiIntro";
    public const string MUSIC_MENU = "music_Menu";
    public const string MUSIC_RIO_INTRO = "music_RioIntro";

    public const string NAR_CHONG = "nar_Chong";
    public const string NAR_HONG = "nar_Hong";
    public const string NAR_JUNBI = "nar_Junbi";
    public const string NAR_KOOMAN = "nar_Kooman";
    public const string NAR_SIJAK = "nar_Sijak";

    private AudioMixer audioMixer;
    private AudioInstanceHandler musicHandler;
    private AudioDatabase audioDatabase;

    /// <summary>
    /// Channel and setting of the most recent PlayMusic request, replayed by OnApplicationPause on
    /// resume; StopMusic clears both.
    /// </summary>
    private string lastMusicChannel;
    private string lastMusicAudioSettingName;

    /// <summary>
    /// Shared by all instances; supplies the percentage roll in PlayVoice.
    /// </summary>
    private static System.Random random = new System.Random();

    /// <summary>
    /// Same wiring as Awake but with a supplied mixer and database instead of the singletons:
    /// initialise the mixer and point it back here, prepare the database for play, create the music
    /// handler and register with AudioInterface.
    /// </summary>
    public AudioHandler(AudioMixer mixer, AudioDatabase database)
    {
        audioMixer = mixer;
        audioMixer.Init();
        audioMixer.handler = this;

        audioDatabase = database;
        audioDatabase.InGameInit();

        musicHandler = new AudioInstanceHandler();

        AudioInterface.Setup(this);
    }

    /// <summary>
    /// Filled into voice-over format strings by PlayVoice; set through the SetVoice definition of
    /// GenericAction.
    /// </summary>
    public OpponentDefinition.Voice Player0Voice { get; set; }
    public OpponentDefinition.Voice Player1Voice { get; set; }


    /// <summary>
    /// Kept alive across scene loads so the music handler and the AudioInterface registration are
    /// not lost with the scene that created them.
    /// </summary>
    private void Awake()
    {
        DontDestroyOnLoad(gameObject);

        audioMixer = AudioMixer.Instance;
        audioMixer.Init();
        audioMixer.handler = this;

        audioDatabase = AudioDatabase.Instance;
        audioDatabase.InGameInit();

        musicHandler = new AudioInstanceHandler();

        AudioInterface.Setup(this);
    }

    /// <summary>
    /// Only the resume edge matters: a remembered request is made again with a 1.0 cross-fade. If
    /// that setting is still playing, AudioInstanceHandler.CrossFade ignores the request, so a
    /// track that survived the pause is not restarted.
    /// </summary>
    private void OnApplicationPause(bool paused)
    {
        if (paused)
        {
            return;
        }

        if (!string.IsNullOrEmpty(lastMusicChannel)
        && !string.IsNullOrEmpty(lastMusicAudioSettingName))
        {
            PlayMusic(lastMusicChannel, lastMusicAudioSettingName, 1.0f);
        }
    }

    /// <summary>
    /// Resolves the setting's channel enum to a channel name through GetChannel and plays the
    /// setting there.
    /// </summary>
    public void PlaySound(AudioSetting setting)
    {
        if (setting == null)
        {
            return;
        }

        var channelName = GetChannel(setting.channel);
        PlaySound(channelName, setting);
    }

    /// <summary>
    /// Goes through AudioInterface, which drops a null setting and calls back into the registered
    /// handler's PlaySound(AudioSetting), so the channel comes from the setting itself.
    /// </summary>
    public void PlaySound(string audioSettingName)
    {
        var setting = audioDatabase.GetAudioSetting(audioSettingName);

        AudioInterface.PlaySound(setting);
    }

    public void PlaySound(string channelName, string audioSettingName)
    {
        var setting = audioDatabase.GetAudioSetting(audioSettingName);

        PlaySound(channelName, setting);
    }

    /// <summary>
    /// Plays one random clip of the setting, not looped, directly on the channel; an unknown
    /// channel or setting does nothing. This bypasses the music cross-fader and is not remembered
    /// for resume.
    /// </summary>
    public void PlaySound(string channelName, AudioSetting setting)
    {
        var channel = audioMixer.GetChannel(channelName);
        if (channel != null && setting != null)
        {
            channel.Play(setting.GetRandomClip(), 0f, false);
        }
    }

    /// <summary>
    /// Example: (channel, PlayAmbience, Arena.Korea) has two arguments and an Arena second, so
    /// GetAmbienceSound gives the Korea day setting and it is cross-faded in over
    /// VALUE_AMBIENCE_FADE. Any type mismatch in the remaining arguments is skipped without effect.
    /// </summary>
    public void PlayDefinedSound(string channel, params object[] args)
    {
        if (!ValidateArguments(args))
        {
            return;
        }

        switch (args.Length)
        {
            // 1 args
            case 1:
                var audioName1 = args[0] as string;

                switch (audioName1)
                {
                    case DEFINITION_PLAY_MENU_MUSIC:
                        {
                            PlayMusic(channel, MUSIC_MENU, VALUE_MUSIC_MENU_FADE);
                        }
                        break;
                }

                break;

            // 2 args
            case 2:
                // Every two-argument form needs an Arena; any other second argument is ignored.
                if (args[1] is Arena)
                {
                    var audioName = args[0] as string;
                    var arena = (Arena)args[1];

                    switch (audioName)
                    {
                        case DEFINITION_PLAY_MENU_MUSIC:
                            PlayMusic(channel, MUSIC_MENU);
                            break;
                        case DEFINITION_PLAY_INTRO_MUSIC:
                            // Intro music is played once as a sound rather than through PlayMusic,
                            // so the music cross-fader does not handle it and it is not remembered
                            // for resume.
                            PlaySound(channel, GetIntroMusic(arena));
                            break;

                        case DEFINITION_PLAY_AMBIENCE:
                            PlayMusic(channel, GetAmbienceSound(arena), VALUE_AMBIENCE_FADE);
                            break;

                        default:
                            return;
                    }
                }

                break;

            // 3 args
            case 3:
                
                // A direct cast is fine here because ValidateArguments has already confirmed
                // args[0] is a string.
                var functionName = (string)args[0];
                switch (functionName)
                {
                    case DEFINITION_PLAY_VOICE:
                        if (args[1] is int && args[2] is string)
                        {
                            var player = (int)args[1];

                            // The three-argument form always plays the voice line (chance 100);
                            // the four-argument form supplies its own percentage.
                            PlayVoice(player, (string)args[2], 100);
                
                        }
                        break;
                }

                break;

            // 4 args
            case 4:

                functionName = (string)args[0];
                switch (functionName)
                {
                    case DEFINITION_PLAY_VOICE:
                        if (args[1] is int && args[2] is string && args[3] is int)
                        {
                            var player = (int)args[1];

                            PlayVoice(player, (string)args[2], (int)args[3]);

                        }
                        break;
                }

                break;
        }
    }

    /// <summary>
    /// Rolls 0 to 99 and plays only if the roll is below chance: 100 always plays, 25 plays for 25
    /// of the 100 values, 0 never plays. The format's {0} is filled with the voice enum's name;
    /// player 0 uses Player0Voice and any other id uses Player1Voice.
    /// </summary>
    private void PlayVoice(int playerId, string format, int chance = 100)
    {
        int rand = random.Next(100);

        if (rand < chance)
        {
            // Play voice over
            if (playerId == 0)
            {
                PlaySound(string.Format(format, Player0Voice));
            }
            else
            {
                PlaySound(string.Format(format, Player1Voice));
            }
        }
    }

    /// <summary>
    /// The request is recorded before lookup, so even a name that fails to resolve is what
    /// OnApplicationPause will retry.
    /// </summary>
    public void PlayMusic(string channelName, string audioSettingName, float crossFadeDuration = 0)
    {
        lastMusicChannel = channelName;
        lastMusicAudioSettingName = audioSettingName;

        PlayMusic(audioMixer.GetChannel(channelName), audioDatabase.GetAudioSetting(audioSettingName), crossFadeDuration);
    }

    /// <summary>
    /// Always looped. If the channel, the setting or the handler is missing, the request is dropped
    /// and whatever is playing is left alone.
    /// </summary>
    public void PlayMusic(AudioChannel channel, AudioSetting audioSetting, float crossFadeDuration = 0)
    {
        if (channel != null 
            && audioSetting != null
            && musicHandler != null)
        {
            musicHandler.Play(channel, audioSetting, true, crossFadeDuration);
        }
    }

    /// <summary>
    /// Points the channel's output at the bus; if either name is unknown, nothing changes.
    /// </summary>
    public void SetBus(string channel, string bus)
    {
        SetBus(audioMixer.GetChannel(channel), audioMixer.GetBus(bus));
    }

    public void SetBus(AudioChannel channel, AudioBus bus)
    {
        if (channel != null && bus != null)
        {
            channel.OutputBus = bus;
        }
    }

    public void SetChannelVolume(AudioChannel channel, float volume)
    {
        if (channel != null)
        {
            channel.Volume = volume;
        }
    }

    /// <summary>
    /// Calls FadeOutAndReset with 1.0 on the named channel; unlike StopMusic, it leaves the
    /// remembered music in place.
    /// </summary>
    public void FadeOutChannel(string name)
    {
        var channel = audioMixer.GetChannel(name);
        if (channel != null)
        {
            channel.FadeOutAndReset(1.0f);
        }
    }

    /// <summary>
    /// The last request is cleared first so OnApplicationPause will not restart music after an
    /// explicit stop; then every tracked music source fades out over 1.0.
    /// </summary>
    public void StopMusic()
    {
        lastMusicChannel = null;
        lastMusicAudioSettingName = null;

        musicHandler.Stop(1.0f);
    }

    /// <summary>
    /// Uses the same length-then-name dispatch as PlayDefinedSound, here for bus routing, muting,
    /// channel reset and voice choice. Example: (SetBusMuteValue, "Music", true) has three
    /// arguments, a string and a bool, so the Music bus is muted.
    /// </summary>
    public void GenericAction(params object[] args)
    {
        if (!ValidateArguments(args))
        {
            return;
        }

        switch (args.Length)
        {
            // 1 args
            case 1:
                var functionName1 = args[0] as string;

                switch (functionName1)
                {
                    case DEFINITION_STOP_MUSIC:
                        StopMusic();
                        break;

                    case DEFINITION_SET_AMBIENCE_TO_ARENA:
                        // Moves the Ambience channel onto the ArenaAmbience bus; the tournament
                        // case below picks TournamentAmbience instead.
                        SetBus(CHANNEL_AMBIENCE, "ArenaAmbience");
                        break;

                    case DEFINITION_SET_AMBIENCE_TO_TOURNAMENT:
                        SetBus(CHANNEL_AMBIENCE, "TournamentAmbience");
                        break;
                }

                break;

            // 2 args
            case 2:
                var functionName2 = args[0] as string;

                switch (functionName2)
                {
                    case DEFINITION_SET_AUDIO_EFFECTS:
                        // Dojang sends the FX, VO, swing and focus channels to FXDojang and every
                        // other arena sends them to FXOutdoor. The string None returns them to
                        // SFX, and any other second argument changes nothing.
                        if (args[1] is Arena)
                        {
                            var arena = (Arena)args[1];

                            if (arena == Arena.Dojang)
                            {
                                SetBus(CHANNEL_FX, "FXDojang");
                                SetBus(CHANNEL_VO, "FXDojang");
                                SetBus(CHANNEL_FX_SWING, "FXDojang");
                                SetBus(CHANNEL_FOCUS_FX, "FXDojang");
                            }
                            else
                            {
                                SetBus(CHANNEL_FX, "FXOutdoor");
                                SetBus(CHANNEL_VO, "FXOutdoor");
                                SetBus(CHANNEL_FX_SWING, "FXOutdoor");
                                SetBus(CHANNEL_FOCUS_FX, "FXOutdoor");
                            }
                        }

                        else if (args[1] is string
                            && (string)args[1] == DEFINITION_NONE)
                        {
                            SetBus(CHANNEL_FX, BUS_SFX);
                            SetBus(CHANNEL_VO, BUS_SFX);
                            SetBus(CHANNEL_FX_SWING, BUS_SFX);
                            SetBus(CHANNEL_FOCUS_FX, BUS_SFX);
                        }

                        break;

                    case DEFINITION_RESET_CHANNEL:
                        if (args[1] is string)
                        {
                            var name = (string)args[1];
                            var channel = audioMixer.GetChannel(name);

                            if (channel != null)
                            {
                                // A shorter fade than FadeOutChannel uses (0.5 against 1.0).
                                channel.FadeOutAndReset(0.5f);
                            }
                        }
                        break;
                }

                break;

            // 3 args
            case 3:

                var functionName = args[0] as string;
                switch (functionName)
                {
                    case DEFINITION_SET_VOICE:
                        // Only player ids 0 and 1 are accepted; others are ignored.
                        if (args[1] is int && args[2] is OpponentDefinition.Voice)
                        {
                            int player = (int)args[1];
                            if (player == 0)
                            {
                                Player0Voice = (OpponentDefinition.Voice)(int)args[2];
                            }
                            else if (player == 1)
                            {
                                Player1Voice = (OpponentDefinition.Voice)(int)args[2];
                            }
                        }
                        break;

                    case DEFINITION_SET_BUS_MUTE_VALUE:
                        if (args[1] is string && args[2] is bool)
                        {
                            string name = (string)args[1];
                            var bus = audioMixer.GetBus(name);
                            if (bus != null)
                            {
                                bus.Mute = (bool)args[2];
                            }
                        }
                        break;

                    case DEFINITION_SET_CHANNEL_MUTE_VALUE:
                        if (args[1] is string && args[2] is bool)
                        {
                            string name = (string)args[1];
                            var channel = audioMixer.GetChannel(name);
                            if (channel != null)
                            {
                                channel.Mute = (bool)args[2];
                            }
                        }
                        break;
                }

                break;
        }
    }

    // Validate that the function name is a string, which is used to determine what functionality to use
    // Different functionality will require different arguments
    private bool ValidateArguments(params object[] args)
    {
        // args[0] is read without a length check, so callers must pass at least the definition
        // name.
        if (args[0] is string)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// An enum value not listed here gives null.
    /// </summary>
    private string GetChannel(AudioChannelDefinitions.AudioChannels channel)
    {
        switch (channel)
        {
            case AudioChannelDefinitions.AudioChannels.Ambience:
                return CHANNEL_AMBIENCE;
            case AudioChannelDefinitions.AudioChannels.FX:
                return CHANNEL_FX;
            case AudioChannelDefinitions.AudioChannels.FXSwing:
                return CHANNEL_FX_SWING;
            case AudioChannelDefinitions.AudioChannels.GUI:
                return CHANNEL_GUI;
            case AudioChannelDefinitions.AudioChannels.MenuMusic:
                return CHANNEL_MENU_MUSIC;
            case AudioChannelDefinitions.AudioChannels.Music:
                return CHANNEL_MUSIC;
            case AudioChannelDefinitions.AudioChannels.Narrator:
                return CHANNEL_NARRATOR;
            case AudioChannelDefinitions.AudioChannels.VO:
                return CHANNEL_VO;
            case AudioChannelDefinitions.AudioChannels.FocusFx:
                return CHANNEL_FOCUS_FX;
            default:
                return null;
        }
    }

    /// <summary>
    /// Day and night variants share one intro, and Shanghai is listed only as its night arena. Any
    /// unlisted arena falls back to the Dojang intro.
    /// </summary>
    private string GetIntroMusic(Arena arena)
    {
        switch (arena)
        {
            case Arena.Iran:
            case Arena.Iran_Night:
                return MUSIC_IRAN_INTRO;

            case Arena.Korea:
            case Arena.Korea_Night:
                return MUSIC_KOREA_INTRO;

            case Arena.Mexico:
            case Arena.Mexico_Night:
                return MUSIC_MEXICO_INTRO;

            case Arena.Shanghai_Night:
                return MUSIC_SHANGHAI_INTRO;

            case Arena.USA:
                return MUSIC_USA_INTRO;

            case Arena.Tanzania:
                return MUSIC_TANZANIA_INTRO;

            case Arena.Dojang:
                return MUSIC_DOJANG_INTRO;

            case Arena.Rio:
                return MUSIC_RIO_INTRO;

            default: 
                return MUSIC_DOJANG_INTRO;
        }
    }

    /// <summary>
    /// Each day and night arena has its own ambience, except Rio, which reuses the Iran night
    /// setting.
    /// </summary>
    private string GetAmbienceSound(Arena arena)
    {
        switch (arena)
        {
            case Arena.Iran:
                return AMBIENCE_IRAN_DAY;

            case Arena.Iran_Night:
            case Arena.Rio:
                return AMBIENCE_IRAN_NIGHT;

            case Arena.Mexico:
                return AMBIENCE_MEXICO_DAY;

            case Arena.Mexico_Night:
                return AMBIENCE_MEXICO_NIGHT;

            case Arena.Korea:
                return AMBIENCE_KOREA_DAY;

            case Arena.Korea_Night:
                return AMBIENCE_KOREA_NIGHT;

            case Arena.Dojang:
                return AMBIENCE_DOJANG;

            default:
                return string.Empty;
        }
    }
}
