/*
 * Plays an AudioSource as timeline content and keeps the playhead in the private position field.
 * After each base OnAction step, the source's time is copied into position, so GetPosition returns
 * the last seen time. Start and stop both reapply that time to the source. Speed maps to pitch.
 * The duration is the clip length, or 1 when there is no source or no clip.
 */
using CalmefenSequences.Core;
using System;
using UnityEngine;

namespace CalmefenSequences.Actions
{
	[Serializable]
	public class SoundAction : ContentCalmefenAction
	{
		public AudioSource targetAudioSource;
		private float position;

		protected override void StartPlayback()
		{
			// Play is only called when the source is not already playing; the stored position is
			// then written back to it.
			if (!targetAudioSource.isPlaying) {
				targetAudioSource.Play();
			}
			targetAudioSource.time = position;
		}

		protected override void StopPlayback()
		{
			targetAudioSource.time = position;
			targetAudioSource.Stop();
		}

		public override void OnAction(float fromTime, float toTime)
		{
			base.OnAction(fromTime, toTime);
			position = targetAudioSource.time;
		}

		protected override void SetPosition(float position)
		{
			targetAudioSource.time = this.position = position;
		}

		protected override float GetPosition()
		{
			return position;
		}

		protected override void SetPlaybackSpeed(float playbackSpeed)
		{
			targetAudioSource.pitch = playbackSpeed;
		}

		public override float GetContentDuration()
		{
			if (targetAudioSource == null || targetAudioSource.clip == null) {
				return 1f;
			}
			return targetAudioSource.clip.length;
		}
	}
}
