/*
 * Tweens a tk2d sprite's scale by linear interpolation between two vectors. The duration is fixed
 * at 1.
 */
using CalmefenSequences.Core;
using System;
using UnityEngine;

namespace CalmefenSequences.Actions
{
	[Serializable]
	public class tk2dScaleAction : SimpleCurvedAction<Vector3>
	{
		public tk2dBaseSprite targetBaseSprite;

		protected override Vector3 CurrentValue()
		{
			return targetBaseSprite.scale;
		}

		protected override void ApplyValues(Vector3 from, Vector3 to, float time)
		{
			targetBaseSprite.scale = Vector3.Lerp(from, to, time);
		}

		public override float GetContentDuration()
		{
			return 1f;
		}
	}
}
