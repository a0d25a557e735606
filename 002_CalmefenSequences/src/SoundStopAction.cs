/*
 * When fired, stops playback on the assigned AudioSource.
 */
using System;
using UnityEngine;
using CalmefenSequences;
using CalmefenSequences.Core;

[Serializable]
public class SoundStopAction : OneShotAction
{
	public AudioSource targetAudioSource;

	protected override void OnAction()
	{
		targetAudioSource.Stop();
	}
}
