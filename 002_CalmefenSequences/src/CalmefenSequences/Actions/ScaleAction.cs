/*
 * Animates a Transform's local scale by linear interpolation. The duration is fixed at 1.
 */
using CalmefenSequences.Core;
using System;
using UnityEngine;

namespace CalmefenSequences.Actions
{
	[Serializable]
	public class ScaleAction : SimpleCurvedAction<Vector3>
	{
		public Transform targetTransform;

		protected override Vector3 CurrentValue()
		{
			return targetTransform.localScale;
		}

		protected override void ApplyValues(Vector3 from, Vector3 to, float time)
		{
			// When no transform is assigned, the step does nothing.
			if ( targetTransform != null ) {
				targetTransform.localScale = Vector3.Lerp(from, to, time);
			}
		}

		public override float GetContentDuration()
		{
			return 1f;
		}
	}
}
