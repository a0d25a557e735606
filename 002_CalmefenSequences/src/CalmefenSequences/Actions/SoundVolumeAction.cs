/*
 * Fades an AudioSource's volume by linear interpolation between from and to. The duration is fixed
 * at 1.
 */
using CalmefenSequences.Core;
using System;
using UnityEngine;

namespace CalmefenSequences.Actions
{
	[Serializable]
	public class SoundVolumeAction : SimpleCurvedAction<float>
	{
		public AudioSource targetAudioSource;

		protected override float CurrentValue()
		{
			return targetAudioSource.volume;
		}

		protected override void ApplyValues(float from, float to, float time)
		{
			targetAudioSource.volume = Mathf.Lerp(from, to, time);
		}

		public override float GetContentDuration()
		{
			return 1f;
		}
	}
}
