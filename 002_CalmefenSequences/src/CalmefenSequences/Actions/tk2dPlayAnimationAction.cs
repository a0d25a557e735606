/*
 * Scrubs the default clip of a tk2d sprite animator by frame. The from and to values are treated
 * as fractions of the clip; they are blended at the clamped time and turned into a frame index.
 */
using CalmefenSequences.Core;
using System;
using UnityEngine;

namespace CalmefenSequences.Actions
{
	[Serializable]
	public class tk2dPlayAnimationAction : SimpleCurvedAction<float>
	{
		public tk2dSpriteAnimator targetAnimatedSprite;
		public bool Stretch = true;
		
		protected override float CurrentValue()
		{
			return targetAnimatedSprite.ClipTimeSeconds;
		}

		protected override void ApplyValues(float from, float to, float time)
		{

			if( targetAnimatedSprite == null || targetAnimatedSprite.DefaultClip == null) return;

			time = Mathf.Clamp01(time);

			float animationProgress = from * (1f - time) + to * time;

			// For example, with 8 frames and progress 0.5 the frame is 4; progress 1 gives 8,
			// which is clamped to the last frame, 7.
			int frame = (int)(targetAnimatedSprite.DefaultClip.frames.Length * animationProgress);
			frame = Mathf.Clamp(frame, 0, targetAnimatedSprite.DefaultClip.frames.Length-1 );

			targetAnimatedSprite.SetFrame( frame );
		}

		private float length
		{
			get
			{
				// The duration is the frame count divided by fps; for example, 12 frames at 24 fps
				// give 0.5. It falls back to 1 when the animator or clip is missing or fps is
				// zero.
				if( targetAnimatedSprite == null || targetAnimatedSprite.DefaultClip == null || targetAnimatedSprite.DefaultClip.fps == 0f){
					return 1f;
				}

				return targetAnimatedSprite.DefaultClip.frames.Length / targetAnimatedSprite.DefaultClip.fps;
			}
		}

		public override float GetContentDuration()
		{
			return length;
		}
	}
}
