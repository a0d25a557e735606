/*
 * Tweens a tk2d sprite's color by linear interpolation between two colors. The duration is fixed
 * at 1.
 */
using CalmefenSequences.Core;
using System;
using UnityEngine;

namespace CalmefenSequences.Actions
{
	[Serializable]
	public class SpriteColorAction : SimpleCurvedAction<Color>
	{
		public tk2dBaseSprite targetSprite;

		protected override Color CurrentValue()
		{
			return targetSprite.color;
		}

		protected override void ApplyValues(Color from, Color to, float time)
		{
			targetSprite.color = Color.Lerp(from, to, time);
		}

		public override float GetContentDuration()
		{
			return 1f;
		}
	}
}
