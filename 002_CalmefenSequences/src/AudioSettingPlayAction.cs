/*
 * Plays an AudioSetting at most once per entry into the action. OnActionEnter arms the canPlay
 * flag, and the first forward time step then plays the sound and clears the flag.
 */
using CalmefenSequences;
using CalmefenSequences.Core;
using System;
using UnityEngine;


[Serializable]
public class AudioSettingPlayAction : CalmefenAction
{
	public AudioSetting targetAudioSource;
	private bool canPlay;

	public override void OnInitialize ()
	{
	}

	public override void OnActionEnter ()
	{
		canPlay = true;
	}

	public override void OnAction( float fromTime, float toTime ) 
	{	
		// A step from exactly 0 to exactly 1 is ignored and leaves the flag armed.
		if( fromTime == 0f && toTime == 1f ) return;
		if( toTime > fromTime && canPlay ) {
			canPlay = false;
			targetAudioSource.Play(0f, 1f);
		}
	}

	public override void OnActionPause ()
	{
	}

	public override void OnActionLeave ()
	{
	}

	public override float GetContentDuration()
	{
		return 1f;
	}
}
