using System;
using Hello;
using UnityEngine;

/// <summary>
/// The game's mixer, from Resources/AudioMixer: named channels that play pooled sources, each
/// routed to a bus. A muted bus mutes the channels routed to it and to the buses under it.
/// </summary>
public class AudioMixer : ScriptableObject
{
	static AudioMixer _instance;

	public static AudioMixer Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = Resources.Load<AudioMixer>("AudioMixer");
			}
			return _instance;
		}
	}

	public AudioBus[] buses;
	public AudioChannel[] channels;

	[NonSerialized]
	public AudioHandler handler;

	/// <summary>
	/// Links buses and channels by name and gives each channel a fresh set of sources.
	/// </summary>
	public void Init()
	{
		foreach (AudioBus bus in buses)
		{
			bus.mixer = this;
			bus.parent = GetBus(bus.output);
		}
		foreach (AudioChannel channel in channels)
		{
			channel.Init(GetBus(channel.bus));
		}
	}

	public AudioChannel GetChannel(string pName)
	{
		return channels.Find(x => x.name == pName);
	}

	public AudioBus GetBus(string pName)
	{
		return buses.Find(x => x.name == pName);
	}

	internal void ApplyMute()
	{
		foreach (AudioChannel channel in channels)
		{
			channel.ApplyMute();
		}
	}
}

[Serializable]
public class AudioBus
{
	public string name;
	/// <summary>
	/// The bus this one feeds into, if any.
	/// </summary>
	public string output;

	internal AudioMixer mixer;
	internal AudioBus parent;
	bool _mute;

	public bool Mute
	{
		get { return _mute; }
		set
		{
			_mute = value;
			mixer.ApplyMute();
		}
	}

	public bool isMuted
	{
		get { return _mute || (parent != null && parent.isMuted); }
	}
}

[Serializable]
public class AudioChannel
{
	public string name;
	public string bus;

	Audio.Channel _sources;
	AudioBus _outputBus;
	bool _mute;

	internal void Init(AudioBus pOutputBus)
	{
		if (_sources != null)
		{
			_sources.Dispose();
		}
		_sources = new Audio.Channel(name, true);
		OutputBus = pOutputBus;
	}

	public AudioBus OutputBus
	{
		get { return _outputBus; }
		set
		{
			_outputBus = value;
			ApplyMute();
		}
	}

	public bool Mute
	{
		get { return _mute; }
		set
		{
			_mute = value;
			ApplyMute();
		}
	}

	/// <summary>
	/// Given to each source as it is handed out.
	/// </summary>
	public float Volume
	{
		get { return _sources.Volume; }
		set { _sources.Volume = value; }
	}

	public AudioSource Play(AudioClip pClip, float pDelay, bool pLoop)
	{
		AudioSource source = _sources.Play(pClip, pDelay);
		source.loop = pLoop;
		return source;
	}

	/// <summary>
	/// Stops the source; the pool takes it back once it has stopped.
	/// </summary>
	public void ResetSource(AudioSource pSource)
	{
		pSource.Stop();
	}

	public void FadeOutAndReset(float pDuration)
	{
		_sources.FadeOutAndReturnActive(pDuration);
	}

	internal void ApplyMute()
	{
		_sources.Mute = _mute || (_outputBus != null && _outputBus.isMuted);
	}
}

public static class AudioChannelDefinitions
{
	public enum AudioChannels
	{
		Music,
		MenuMusic,
		FX,
		FXSwing,
		VO,
		Narrator,
		GUI,
		Ambience,
		FocusFx
	}
}
