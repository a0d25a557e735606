/*
 * Watches the AudioSource on this GameObject and, once it stops playing, waits out the decay time
 * Init read from a reverb filter, if one was found. It then runs CallbackOnStoppedPlaying and
 * removes itself.
 */
using UnityEngine;
using System;

public class AudioActionOnStoppedPlaying : MonoBehaviour
{
	public Action CallbackOnStoppedPlaying;

	private AudioReverbFilter reverb;
	private AudioChorusFilter chorus ;
	private float decay;
	private float decayTime;

	public void Init(){
		reverb = this.gameObject.GetComponent<AudioReverbFilter>();
		chorus = this.gameObject.GetComponent<AudioChorusFilter>();
		if(reverb != null)
			decayTime += reverb.decayTime;

	}

	private void LateUpdate()
	{
		if(GetComponent<AudioSource>() != null)
		{
			if (!GetComponent<AudioSource>().isPlaying)
			{
					if(reverb != null)	{
							decay+=Time.deltaTime;
						if(decay >= decayTime) {
							decay =0;
							Destroy();
						}
					}else {
						Destroy();
					}
			}
		}
	}
	
	private void Destroy() {
		if(this.CallbackOnStoppedPlaying != null)
			CallbackOnStoppedPlaying();
		// Removes only this component, not the GameObject.
		Destroy(this);
	}
}
