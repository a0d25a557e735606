/*
 * When fired, starts playback on the assigned AudioSource.
 */
using System;
using UnityEngine;
using CalmefenSequences;
using CalmefenSequences.Core;

[Serializable]
public class SoundPlayAction : OneShotAction
{
	public AudioSource targetAudioSource;
	
	protected override void OnAction()
	{
		targetAudioSource.Play();
	}
}
