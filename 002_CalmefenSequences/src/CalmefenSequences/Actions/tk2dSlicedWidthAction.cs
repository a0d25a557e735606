/*
 * Tweens only the width of a tk2d sliced sprite by linear interpolation.
 */
using CalmefenSequences.Core;
using System;
using UnityEngine;

namespace CalmefenSequences.Actions
{
	[Serializable]
	public class tk2dSlicedWidthAction : SimpleCurvedAction<float>
	{
		public tk2dSlicedSprite targetBaseSprite;

		protected override float CurrentValue()
		{
			return targetBaseSprite.dimensions.x;
		}

		protected override void ApplyValues(float from, float to, float time)
		{
			// Vector2 is a struct, so the copy is changed on x and assigned back whole, which
			// leaves the height as it was.
			Vector2 dimensions = targetBaseSprite.dimensions;
			dimensions.x	   = Mathf.Lerp(from, to, time);

			targetBaseSprite.dimensions = dimensions;
		}

		public override float GetContentDuration()
		{
			return 1f;
		}
	}
}
