using UnityEngine;

namespace CalmefenSequences.Core
{
	/// <summary>
	/// Content with its own clock (animation, sound, particles): started on reaching it, put back in
	/// step when it drifts from the sequence, stopped on pause or leave.
	/// </summary>
	public abstract class ContentCalmefenAction : CalmefenAction
	{
		const float maxDrift = 0.1f;
		bool contentPlaying;

		protected abstract void StartPlayback();
		protected abstract void StopPlayback();
		protected abstract void SetPosition(float position);
		protected abstract float GetPosition();
		protected abstract void SetPlaybackSpeed(float playbackSpeed);

		public override void OnAction(float fromTime, float toTime)
		{
			float contentDuration = GetContentDuration();
			float position = toTime * contentDuration;
			if (!contentPlaying) {
				contentPlaying = true;
				StartPlayback();
				SetPosition(position);
			} else if (!sequencePlaying || Mathf.Abs(GetPosition() - position) > maxDrift) {
				SetPosition(position);
			}
			if (sequencePlaying) {
				SetPlaybackSpeed(duration > 0f ? sequenceSpeed * contentDuration / duration : sequenceSpeed);
			}
		}

		public override void OnActionPause()
		{
			Halt();
		}

		public override void OnActionLeave()
		{
			Halt();
		}

		void Halt()
		{
			if (contentPlaying) {
				contentPlaying = false;
				StopPlayback();
			}
		}
	}
}
