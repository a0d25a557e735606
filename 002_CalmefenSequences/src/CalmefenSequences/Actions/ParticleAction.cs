/*
 * Plays a ParticleSystem as timeline content. Start and stop map to Play and Stop, position maps
 * to the system's time and speed to its playbackSpeed. The duration is the system's own duration,
 * or 0 when no system is assigned.
 */
using CalmefenSequences.Core;
using System;
using UnityEngine;

namespace CalmefenSequences.Actions
{
	[Serializable]
	public class ParticleAction : ContentCalmefenAction
	{
		public ParticleSystem targetSystem;

		public override float GetContentDuration()
		{
			return (targetSystem == null) ? 0f : targetSystem.duration;
		}

		protected override void StartPlayback()
		{
			targetSystem.Play();
		}

		protected override void StopPlayback()
		{
			targetSystem.Stop();
		}

		protected override void SetPosition(float position)
		{
			targetSystem.time = position;
		}

		protected override float GetPosition()
		{
			return targetSystem.time;
		}

		protected override void SetPlaybackSpeed(float playbackSpeed)
		{
			targetSystem.playbackSpeed = playbackSpeed;
		}
	}
}
