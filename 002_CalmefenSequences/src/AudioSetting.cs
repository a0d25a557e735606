/*
 * Serializable set of clips with volume and pitch ranges, used to play one randomly chosen clip.
 * Play hands itself to AudioInterface once that is initialized. Otherwise it plays on an Audio
 * channel, Effects by default, and ApplyTo then randomizes the returned source's volume and pitch.
 */
using UnityEngine;
using Hello.Validation;
using Hello;

[System.Serializable]
public class AudioSetting : GameAttribute
{
	public AudioClip[] Clips;
	[SerializeField]
	public AudioChannelDefinitions.AudioChannels channel;
	[SerializeField][HideInInspector]
	protected float VolumeLow = 1f;
	[SerializeField][HideInInspector]
	protected float VolumeHigh = 1f;
	[SerializeField][HideInInspector]
	public float PitchLow = 1f;
	[SerializeField][HideInInspector]
	public float PitchHigh = 1f; 	
	
	public override void OnValidateAttribute(ValidationResultHandler pResultHandler) {
	}
	
	public void ApplyTo(AudioSource source, float pVolumeScale = 1f)
	{
		// With both bounds at their default of 1, volume equals pVolumeScale; a range of 0.5 to 1
		// with scale 0.8 gives 0.4 to 0.8.
		source.volume = pVolumeScale * Random.Range(VolumeLow,VolumeHigh);
		source.pitch = Random.Range(PitchLow,PitchHigh);	
	}

	public AudioClip GetRandomClip() {
		return Clips.Random();	
	}

	public AudioSource Play(float pDelay = 0, float pMasterVolume = 1f)
	{
		if(AudioInterface.HasBeenInitialized) {
			AudioInterface.PlaySound(this);
			// No source is returned on this path, so callers must handle null.
			return null;
		}
		return Play(Audio.Effects, pDelay, pMasterVolume);		
	}

	public AudioSource Play(Audio.Channel channel, float pDelay, float pMasterVolume = 1f)
	{
		AudioSource source = channel.Play(Clips.Random(), pDelay);
		ApplyTo(source, pMasterVolume);
		return source;			
	}

	public AudioSource CrossFade(Audio.Channel channel, float duration, float pToVolume) {
		return channel.Crossfade(Clips.Random(), duration, pToVolume);
	}
}
