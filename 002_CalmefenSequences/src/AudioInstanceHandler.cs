/*
 * Plays looping music on mixer channels with cross-fades and tracks each audio source that is
 * still audible. runningInstances holds every source from its fade-in until its fade-out ends, and
 * instance points at the most recently started one. CrossFade fades out everything tracked and
 * fades in a new clip, unless the requested setting is the one already playing. When a fade-out
 * completes, its callback ResetInstance hands the source back to its channel and drops it from
 * tracking.
 */
using System.Collections.Generic;
using Hello;
using UnityEngine;

public class AudioInstanceHandler
{
    private Dictionary<AudioSource, PlayingInstance> runningInstances = new Dictionary<AudioSource, PlayingInstance>();

    /// <summary>
    /// Stays true while sources are still fading out, until their fade callbacks remove them.
    /// </summary>
    public bool AudioSourcePlaying
    {
        get
        {
            return runningInstances.Count > 0;
        }
    }

    private PlayingInstance Instance
    {
        get
        {
            return instance;
        }
        // A source that is already tracked is not added again, and instance is left unchanged.
        set
        {
            if (!runningInstances.ContainsKey(value.source))
            {
                runningInstances.Add(value.source, value);
                instance = value;
            }
        }
    }

    public void Play(AudioChannel channel, AudioSetting setting, bool loop, float fadeDuration = 0, float delay = 0)
    {
        CrossFade(channel, setting, loop, fadeDuration);
    }

    public void Stop(float fadeOutDuration = 0)
    {
        foreach (PlayingInstance pi in runningInstances.Values)
        {
            FadeOutSource(pi.channel, pi.source, fadeOutDuration);
        }
        // Cleared so the same setting played again is not taken for the source fading out.
        instance = null;
    }

    public void FadeOutSource(AudioChannel channel, AudioSource source, float duration = 0)
    {
        AudioFade audioFade = source.gameObject.GetOrAddComponent<AudioFade>();
        audioFade.FadeTo(0f, duration, ResetInstance);
    }

    /// <summary>
    /// Starts the clip at volume 0 and fades it up to the volume the channel gave the source, so
    /// the channel's volume is the fade target.
    /// </summary>
    public void FadeInClip(AudioChannel channel, AudioSetting setting, bool loop, float duration = 0)
    {
        AudioSource source = channel.Play(setting.GetRandomClip(), 0f, loop);
        float targetVolume = source.volume;
        source.volume = 0;

        AudioFade audioFade = source.gameObject.GetOrAddComponent<AudioFade>();
        audioFade.FadeTo(targetVolume, duration, null);

        this.Instance = new PlayingInstance
        (
            pName: setting.name,
            pSource: source,
            pChannel: channel
        );
    }

    /// <summary>
    /// A repeat request for the current setting, while it is still playing, is ignored so the track
    /// does not restart. Outgoing sources fade out over the same duration the new one fades in.
    /// </summary>
    public void CrossFade(AudioChannel channel, AudioSetting fadeInAudioSetting, bool loop = false, float duration = 0)
    {
        if(instance != null
            && fadeInAudioSetting.name == instance.name
            && instance.source != null
            && instance.source.isPlaying)
        {
            return;
        }

        foreach (PlayingInstance pi in runningInstances.Values)
        {
            FadeOutSource(pi.channel, pi.source, duration);
        }

        FadeInClip(channel, fadeInAudioSetting, loop, duration);
    }

    /// <summary>
    /// Runs when a fade-out finishes; instance is cleared only if it still points at this source,
    /// so a newer track is not forgotten.
    /// </summary>
    private void ResetInstance(AudioSource source)
    {
        if (instance != null && instance.source == source) 
        { 
            instance = null; 
        }

        if (runningInstances.ContainsKey(source))
        {
            AudioChannel channel = runningInstances[source].channel;
            if (channel != null)
            {
                channel.ResetSource(source);
            }

            runningInstances.Remove(source);
        }
    }

    private PlayingInstance instance;

    private class PlayingInstance
    {
        public readonly string name;
        public readonly AudioSource source;
        public readonly AudioChannel channel;

        public PlayingInstance(string pName, AudioSource pSource, AudioChannel pChannel)
        {
            name = pName;
            source = pSource;
            channel = pChannel;
        }
    }
}
