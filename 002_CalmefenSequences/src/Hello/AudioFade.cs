/*
 * Moves the sibling AudioSource's volume linearly from its value at FadeTo to the target, measured
 * in real time so time scale has no effect. When done, it invokes the optional callback and
 * removes itself.
 */
namespace Hello
{
	using System;
	using UnityEngine;

	public class AudioFade : MonoBehaviour
	{
		private float startAt;
		private float duration;
		private float volumeAtStart;
		private float volumeDelta;
		private Action<AudioSource> completeCallback;
		
		public void FadeTo(float pToVolume, float duration, Action<AudioSource> CompleteCallback = null) {
			this.completeCallback = CompleteCallback;
			
			startAt =  Time.realtimeSinceStartup;
			volumeAtStart = GetComponent<AudioSource>().volume;
			volumeDelta = pToVolume - volumeAtStart;
			// Clamped so that a zero duration finishes on the next Update instead of dividing by
			// zero.
			this.duration = Mathf.Max(0.0001f, duration);
		}

		private void Update()
		{
			if(GetComponent<AudioSource>() == null)
				return;
		
			float progress =  Mathf.Clamp01((Time.realtimeSinceStartup-startAt)/duration );
			GetComponent<AudioSource>().volume = volumeAtStart + volumeDelta * progress;
			
			if(progress >= 1)	{
				
				if(completeCallback != null){
					this.completeCallback(GetComponent<AudioSource>());
				}
				
				Destroy(this);
			}
				
		}

	}
}
