/*
 * Tweens a tk2d text mesh's color by linear interpolation between two colors, reading the present
 * color as the current value. The duration is fixed at 1.
 */
using CalmefenSequences.Core;
using System;
using UnityEngine;

namespace CalmefenSequences.Actions
{
	[Serializable]
	public class TextColorAction : SimpleCurvedAction<Color>
	{
		public tk2dTextMesh targetText;

		protected override Color CurrentValue()
		{
			return targetText.color;
		}

		protected override void ApplyValues(Color from, Color to, float time)
		{
			if( targetText == null ) {
				Debug.Log( name, this );
			}
			targetText.color = Color.Lerp(from, to, time);
		}

		public override float GetContentDuration()
		{
			return 1f;
		}
	}
}
