/*
 * Moves a Transform by linear interpolation between two positions. The local flag selects local or
 * world space, both for reading the current position and for writing each step. The duration is
 * fixed at 1.
 */
using CalmefenSequences.Core;
using System;
using UnityEngine;

namespace CalmefenSequences.Actions
{
	[Serializable]
	public class PositionAction : SimpleCurvedAction<Vector3>
	{
		public Transform targetTransform;
		public bool local = true;

		protected override Vector3 CurrentValue()
		{
			return local ? targetTransform.localPosition : targetTransform.position;
		}

		protected override void ApplyValues(Vector3 from, Vector3 to, float time)
		{
			if ( local ) {
				targetTransform.localPosition = Vector3.Lerp(from, to, time);
			} else {
				targetTransform.position = Vector3.Lerp(from, to, time);
			}
		}

		public override float GetContentDuration()
		{
			return 1f;
		}
	}
}
