/*
 * Drives a named state of a legacy Animation component as timeline content. StartPlayback saves
 * the state's enabled, speed, weight and wrap mode, then forces the state enabled at full weight
 * with ClampForever. StopPlayback samples the animation and restores the saved settings. Position
 * and speed map directly onto the state's time and speed. Every access goes through the
 * animationState property, which logs an error and yields null when the component or the state is
 * missing.
 */
using CalmefenSequences.Core;
using System;
using UnityEngine;

namespace CalmefenSequences.Actions
{
	[Serializable]
	public class AnimationAction : ContentCalmefenAction
	{
		public Animation targetAnimation;
		public string animationStateName = "Animation State";

		private AnimationStateSettings preActionSettings;

		protected override void StartPlayback()
		{
			preActionSettings = new AnimationStateSettings(animationState);

			animationState.enabled = true;
			animationState.weight = 1f;
			animationState.wrapMode = WrapMode.ClampForever;
		}

		protected override void StopPlayback()
		{
			targetAnimation.Sample();
			// The animation is sampled first so the current pose is applied, and only then are the
			// saved settings put back.
			preActionSettings.ApplyTo(animationState);
		}

		protected override void SetPosition(float position)
		{
			animationState.time = position;
		}

		protected override float GetPosition()
		{
			// The reported position is wrapped into 0 to the length; for example, time 5.5 with
			// length 2 gives 1.5.
			return animationState.time.Wrap(0f, GetContentDuration());
		}

		protected override void SetPlaybackSpeed(float playbackSpeed)
		{
			animationState.speed = playbackSpeed;
		}

		public override float GetContentDuration()
		{
			if ( animationState == null ) {
				// With no state found, the duration falls back to 1 instead of failing.
				return 1f;
			}
			return animationState.length;
		}

		private AnimationState animationState
		{
			get 
			{
				if (targetAnimation == null || targetAnimation[animationStateName] == null) {
					Debug.LogError(string.Format("Animation State Does Not Exist \"{0}\".", animationStateName));
					return null;
				}
				return targetAnimation[animationStateName];
			}
		}

		/// <summary>
		/// Holds a snapshot of the four settings that StartPlayback overwrites, so that
		/// StopPlayback can restore them.
		/// </summary>
		private struct AnimationStateSettings
		{
			private bool enabled;
			private float speed;
			private float weight;
			private WrapMode wrapMode;

			public AnimationStateSettings(AnimationState animationState)
			{
				enabled = animationState.enabled;
				speed = animationState.speed;
				weight = animationState.weight;
				wrapMode = animationState.wrapMode;
			}

			public void ApplyTo(AnimationState animationState)
			{
				animationState.enabled = enabled;
				animationState.speed = speed;
				animationState.weight = weight;
				animationState.wrapMode = wrapMode;
			}
		}
	}
}
